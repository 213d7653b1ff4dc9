/* Stand-in for the Windows programs dapconf launches: the DHCP server (dhcpsrv.exe), DiagMonitor.exe,
 * Internet Explorer (iexplore.exe), the 3Com TFTP service's program (3CTftpSvc.exe, only looked for),
 * the IIS web application's cds.dll (only looked for), rundll32.exe (Network Connections), explorer.exe,
 * iisreset, aspnet_regiis.exe and the firewall tool netsh. stubs/bin/setup.sh builds it once and copies it under each name; it is
 * native so that dapconf finds a running copy by process name and by its file (Process.MainModule), as it
 * finds the real programs. It appends "<name> <arguments>" to $DAPCONF_PROGRAMS_LOG (default
 * /tmp/dapconf-programs.log); the DHCP server, DiagMonitor and Internet Explorer (which shows the page of its
 * command line) then stay up until they are stopped, the others print what they stand in for and exit. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <fcntl.h>

int main(int argc, char **argv)
{
    const char *name = strrchr(argv[0], '/') ? strrchr(argv[0], '/') + 1 : argv[0];
    const char *log = getenv("DAPCONF_PROGRAMS_LOG");
    FILE *f = fopen(log && *log ? log : "/tmp/dapconf-programs.log", "a");
    if (f)
    {
        fputs(name, f);
        for (int i = 1; i < argc; i++)
        {
            fprintf(f, " %s", argv[i]);
        }
        fputc('\n', f);
        fclose(f);
    }
    if (strncmp(name, "dhcpsrv", 7) == 0 || strncmp(name, "DiagMonitor", 11) == 0 || strncmp(name, "iexplore", 8) == 0)
    {
        /* Like the real window programs it holds no console: the pipes inherited from its starter are let go. */
        for (int fd = 0; fd < 1024; fd++)
        {
            close(fd);
        }
        open("/dev/null", O_RDWR);
        dup(0);
        dup(0);
        for (;;)
        {
            pause();
        }
    }
    printf("%s: stand-in, nothing done\n", name);
    return 0;
}
