/*
 * Stand-in for the game, LFS, and its layout editor as the tool sees them; it is no game. Built as
 * stubs/LFS so that the tool finds it by name. It maps one block at 0x20000000, zeroed:
 *   +2 Int16, how many objects are selected; +4 to +10, the seven option bytes; +12 Int32, 4fun;
 *   +16 the selected objects, 8 bytes each (X Int16, Y Int16, Z, flags, index, heading), at most 160.
 * A line "select X Y Z FLAGS INDEX HEADING ..." on standard input (six numbers an object) makes
 * those objects the selection. It prints the block once it is mapped and whenever it changes, by a
 * line or by the tool:
 *   selection N: X Y Z FLAGS INDEX HEADING, ... | options A B C D E F G | 4fun V
 */
#include <poll.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <sys/prctl.h>
#include <unistd.h>

#define SIZE (16 + 160 * 8)

static unsigned char *block;

static void select_objects(char *p)
{
	short count = 0, x, y;
	long v[6];
	int n;
	char *end;
	for (; count < 160; count++) {
		for (n = 0; n < 6; n++, p = end)
			if (v[n] = strtol(p, &end, 10), end == p)
				break;
		if (n < 6)
			break;
		unsigned char *object = block + 16 + count * 8;
		x = v[0], y = v[1];
		memcpy(object, &x, 2);
		memcpy(object + 2, &y, 2);
		object[4] = v[2], object[5] = v[3], object[6] = v[4], object[7] = v[5];
	}
	memcpy(block + 2, &count, 2);
}

static void print_block(void)
{
	short count, x, y;
	int fun, i;
	memcpy(&count, block + 2, 2);
	memcpy(&fun, block + 12, 4);
	printf("selection %d:", count);
	for (i = 0; i < count && i < 160; i++) {
		unsigned char *object = block + 16 + i * 8;
		memcpy(&x, object, 2);
		memcpy(&y, object + 2, 2);
		printf("%s %d %d %d %d %d %d", i ? "," : "", x, y, object[4], object[5], object[6], object[7]);
	}
	printf(" | options");
	for (i = 4; i <= 10; i++)
		printf(" %d", block[i]);
	printf(" | 4fun %d\n", fun);
}

int main(void)
{
	static unsigned char shown[SIZE];
	static char line[65536];
	size_t length = 0;
	int input = 1;
	char *end;
	block = mmap((void *)0x20000000, 4096, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED, -1, 0);
	if (block == MAP_FAILED) {
		perror("mmap");
		return 1;
	}
	/* Lets the tool, which is no parent of this process, read and write the block. */
	prctl(PR_SET_PTRACER, PR_SET_PTRACER_ANY);
	setvbuf(stdout, NULL, _IOLBF, 0);
	shown[0] = 1;
	for (;;) {
		struct pollfd fd = { 0, POLLIN, 0 };
		if (!input)
			usleep(50000);
		else if (poll(&fd, 1, 50) > 0) {
			ssize_t n = read(0, line + length, sizeof line - 1 - length);
			if (n <= 0)
				input = 0;
			else
				length += n;
			while ((end = memchr(line, '\n', length))) {
				*end = 0;
				if (!strncmp(line, "select", 6))
					select_objects(line + 6);
				length -= end + 1 - line;
				memmove(line, end + 1, length);
			}
		}
		if (memcmp(block, shown, SIZE)) {
			memcpy(shown, block, SIZE);
			print_block();
		}
	}
}
