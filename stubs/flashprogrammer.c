/*
 * Stand-in for the external firmware programmer "16-Bit Flash Programmer.exe", built into
 * UpgradeTool/ beside the exe. It flashes nothing: it takes the arguments the program passes
 * (-i port -b baud -s slave -t 255|254 "file.hex"), checks that the hex file can be read,
 * appends the arguments as one line to FlashProgrammer.log beside itself, runs a moment so
 * the program sees it by process name, and exits.
 */
#include <stdio.h>
#include <string.h>
#include <unistd.h>

int main(int argc, char **argv)
{
    char log[4096];
    const char *slash = strrchr(argv[0], '/');
    FILE *hex = argc > 1 ? fopen(argv[argc - 1], "r") : NULL, *f;
    int i;
    snprintf(log, sizeof log, "%.*sFlashProgrammer.log", slash ? (int)(slash - argv[0] + 1) : 0, argv[0]);
    f = fopen(log, "a");
    if (f) {
        for (i = 1; i < argc; i++)
            fprintf(f, i > 1 ? " %s" : "%s", argv[i]);
        fprintf(f, hex ? "\n" : " (hex file unreadable)\n");
        fclose(f);
    }
    if (!hex)
        return 1;
    fclose(hex);
    sleep(2);
    return 0;
}
