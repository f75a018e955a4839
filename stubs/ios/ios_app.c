/* Stands in for the iOS app: prints what the map sends it and keeps the last message. */
#include <stdio.h>
#include <string.h>

static char last[4096];

void SendMessageToIOS(const char *message)
{
    snprintf(last, sizeof last, "%s", message);
    printf("iOS app received %s\n", message);
    fflush(stdout);
}

const char *LastMessageToIOS(void)
{
    return last;
}
