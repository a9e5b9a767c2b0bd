/* Stand-in for the vs2 video server (Tools\vs2\vs2.exe), which cannot run here. It reads
 * conf/vs2.ini beside itself, listens on 127.0.0.1:VS2_PORT and accepts connections until it is
 * killed. It is a native program so that Process.GetProcessesByName("vs2") finds it under Mono. */
#include <arpa/inet.h>
#include <libgen.h>
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

int main(void)
{
    char exe[PATH_MAX], conf[PATH_MAX + 32], line[512];
    ssize_t n = readlink("/proc/self/exe", exe, sizeof exe - 1);
    if (n < 0)
        return 1;
    exe[n] = 0;
    snprintf(conf, sizeof conf, "%s/conf/vs2.ini", dirname(exe));
    FILE *f = fopen(conf, "r");
    if (!f) {
        fprintf(stderr, "vs2: cannot read %s\n", conf);
        return 1;
    }
    int port = 0;
    while (fgets(line, sizeof line, f)) {
        char *key = strncmp(line, "\xEF\xBB\xBF", 3) == 0 ? line + 3 : line; /* the program writes a BOM */
        if (strncmp(key, "VS2_PORT=", 9) == 0)
            port = atoi(key + 9);
    }
    fclose(f);

    int server = socket(AF_INET, SOCK_STREAM, 0);
    int on = 1;
    setsockopt(server, SOL_SOCKET, SO_REUSEADDR, &on, sizeof on);
    struct sockaddr_in addr = { .sin_family = AF_INET, .sin_port = htons(port) };
    addr.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
    if (bind(server, (struct sockaddr *)&addr, sizeof addr) < 0 || listen(server, 8) < 0) {
        fprintf(stderr, "vs2: cannot listen on 127.0.0.1:%d\n", port);
        return 1;
    }
    printf("vs2: listening on 127.0.0.1:%d\n", port);
    fflush(stdout);
    for (;;) {
        int client = accept(server, NULL, NULL);
        if (client >= 0)
            close(client);
    }
}
