/* Stand-in for Windows' kernel32 AttachConsole, for Mono on Linux, which has no such call.
   Preloaded (LD_PRELOAD) so that Mono finds it among the process's symbols. A program started
   from a terminal already writes to it, so attaching always succeeds. */
int AttachConsole(int processId)
{
    (void)processId;
    return 1;
}
