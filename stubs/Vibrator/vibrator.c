/* Stand-in for the phone's vibration device: the two functions that src/Vibrator.cs imports. */
#include <stdio.h>

void setVibratorPeekIOS(void)
{
    printf("vibrate: peek\n");
    fflush(stdout);
}

void setVibratorPopIOS(void)
{
    printf("vibrate: pop\n");
    fflush(stdout);
}
