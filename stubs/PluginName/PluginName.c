/* Stand-in for the native "PluginName" library of the phone build: each entry prints, on one line,
   the dialog it stands for and returns 0. */
#include <stdio.h>

static float popup(const char *text)
{
    printf("%s\n", text);
    fflush(stdout);
    return 0;
}

float PopupDialogNetworkFail(void) { return popup("[dialog] PopupDialogNetworkFail: the network can't be reached"); }
float PopupDialogBuySuccess(void) { return popup("[dialog] PopupDialogBuySuccess: the purchase went through"); }
float PopupDialogBuyFail(void) { return popup("[dialog] PopupDialogBuyFail: the purchase failed"); }
