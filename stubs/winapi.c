/*
 * Stand-in for the Windows calls that the tool makes, for Mono on Linux; built as libuser32.so and
 * libkernel32.so and found through LD_LIBRARY_PATH=stubs.
 * GetAsyncKeyState reads the X server's keyboard (XQueryKeymap), sampled every millisecond by a
 * thread of its own so that short presses, such as xdotool's, are seen: the high bit while the key
 * is down or has been down since the previous call for that key, the low bit when it went down
 * since that call. 0x12 (Keys.Menu) is either Alt, letters and digits are their keys.
 * OpenProcess hands out the process id as the handle; the memory calls use process_vm_readv and
 * process_vm_writev, and CloseHandle has nothing to free.
 */
#define _GNU_SOURCE
#include <X11/Xlib.h>
#include <X11/keysym.h>
#include <pthread.h>
#include <stdint.h>
#include <string.h>
#include <sys/uio.h>
#include <unistd.h>

static Display *display;
static KeyCode codes[256][2];
static char now[32];
static volatile unsigned char held[256], went_down[256];

static void *watch_keyboard(void *unused)
{
	char keys[32];
	int code;
	for (;;) {
		XQueryKeymap(display, keys);
		for (code = 8; code < 256; code++)
			if (keys[code / 8] & 1 << code % 8) {
				went_down[code] |= !(now[code / 8] & 1 << code % 8);
				held[code] = 1;
			}
		memcpy(now, keys, 32);
		usleep(1000);
	}
	return unused;
}

short GetAsyncKeyState(int key)
{
	static pthread_t watcher;
	short state = 0;
	int i, code;
	if (!display && (display = XOpenDisplay(NULL))) {
		for (i = 0; i < 26; i++)
			codes['A' + i][0] = XKeysymToKeycode(display, XK_a + i);
		for (i = 0; i < 10; i++)
			codes['0' + i][0] = XKeysymToKeycode(display, XK_0 + i);
		codes[0x12][0] = XKeysymToKeycode(display, XK_Alt_L);
		codes[0x12][1] = XKeysymToKeycode(display, XK_Alt_R);
		pthread_create(&watcher, NULL, watch_keyboard, NULL);
	}
	for (i = 0; display && key >= 0 && key < 256 && i < 2; i++)
		if ((code = codes[key][i])) {
			if (held[code] || now[code / 8] & 1 << code % 8)
				state |= 0x8000;
			state |= went_down[code];
			held[code] = went_down[code] = 0;
		}
	return state;
}

intptr_t OpenProcess(int access, int inherit, int process_id)
{
	return process_id;
}

int ReadProcessMemory(intptr_t process, intptr_t address, void *buffer, int size, int *done)
{
	struct iovec local = { buffer, size }, remote = { (void *)address, size };
	ssize_t n = process_vm_readv(process, &local, 1, &remote, 1, 0);
	*done = n < 0 ? 0 : n;
	return n == size;
}

int WriteProcessMemory(intptr_t process, intptr_t address, void *buffer, int size, int *done)
{
	struct iovec local = { buffer, size }, remote = { (void *)address, size };
	ssize_t n = process_vm_writev(process, &local, 1, &remote, 1, 0);
	*done = n < 0 ? 0 : n;
	return n == size;
}

int CloseHandle(intptr_t handle)
{
	return 1;
}
