/*
 * Opens a door animation while an object tagged player is inside this trigger and closes it on
 * exit; Start closes it first unless this object is named mainIsland——1, and nothing plays without
 * an Animator.
 */
using DG.Tweening;
using UnityEngine;

public class IslandEnterNew : MonoBehaviour
{
    public int index;
    public Animator myAni;
    public string AniStart="openDoor";
    public string AniStop = "close";

    // Start is called before the first frame update
    void Start()
    {
        if (myAni&&this.name!= "mainIsland——1")
        {
            myAni.Play(AniStop);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag.Equals("player")&&myAni)
        {
            myAni.Play(AniStart);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.transform.tag.Equals("player")&&myAni)
        {
            myAni.Play(AniStop);
        }
    }
}
