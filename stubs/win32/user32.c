/*
 * Stand-in for the Windows API (user32.dll) for running under Mono on Linux.
 * It holds only the functions that Zalvozo.Util's SafeNativeMethods imports, with the signatures
 * it declares. There are no native windows here: look-ups find no window and window actions do
 * nothing. RegisterWindowMessage gives each distinct name its own id from 0xC000 upward.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define FIRST_MESSAGE 0xC000
#define LAST_MESSAGE 0xFFFF

typedef struct
{
    int32_t x;
    int32_t y;
} POINT;

static char *messageNames[LAST_MESSAGE - FIRST_MESSAGE + 1];
static int messageCount;
static pthread_mutex_t messageLock = PTHREAD_MUTEX_INITIALIZER;

intptr_t WindowFromPoint(POINT point)
{
    (void)point;
    return 0;
}

intptr_t SendMessage(intptr_t window, int32_t message, intptr_t wParam, intptr_t lParam)
{
    (void)window, (void)message, (void)wParam, (void)lParam;
    return 0;
}

intptr_t PostMessage(intptr_t window, int32_t message, intptr_t wParam, intptr_t lParam)
{
    (void)window, (void)message, (void)wParam, (void)lParam;
    return 0;
}

intptr_t GetParent(intptr_t window)
{
    (void)window;
    return 0;
}

intptr_t FindWindow(const char *className, const char *title)
{
    (void)className, (void)title;
    return 0;
}

int32_t ShowWindow(intptr_t window, int32_t command)
{
    (void)window, (void)command;
    return 0;
}

int32_t SetForegroundWindow(intptr_t window)
{
    (void)window;
    return 0;
}

int32_t RegisterWindowMessage(const char *name)
{
    int32_t id = 0;
    int i;

    if (name == NULL || *name == '\0')
        return 0;

    pthread_mutex_lock(&messageLock);
    for (i = 0; i < messageCount && strcmp(messageNames[i], name) != 0; i++)
        ;
    if (i < messageCount)
        id = FIRST_MESSAGE + i;
    else if (messageCount <= LAST_MESSAGE - FIRST_MESSAGE && (messageNames[i] = strdup(name)) != NULL)
        id = FIRST_MESSAGE + messageCount++;
    pthread_mutex_unlock(&messageLock);
    return id;
}

int32_t ChangeWindowMessageFilter(int32_t message, int32_t action)
{
    (void)message, (void)action;
    return 1;
}
