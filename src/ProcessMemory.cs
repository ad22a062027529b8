/*
 * Opens the game's process and reads and writes its memory through kernel32. The handle is kept
 * from Open to Close; reads and writes of a closed or vanished process read zeros and write nothing.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

internal class ProcessMemory
{
    private IntPtr processHandle;

    [DllImport("kernel32")]
    private static extern IntPtr OpenProcess(int desiredAccess, bool inheritHandle, int processId);

    [DllImport("kernel32")]
    private static extern bool ReadProcessMemory(IntPtr process, IntPtr address, byte[] buffer, int size, out int bytesRead);

    [DllImport("kernel32")]
    private static extern bool WriteProcessMemory(IntPtr process, IntPtr address, byte[] buffer, int size, out int bytesWritten);

    [DllImport("kernel32")]
    private static extern bool CloseHandle(IntPtr handle);

    public void Open(Process process)
    {
        // 0x1F0FFF asks for all access: reading and writing the process's memory.
        processHandle = OpenProcess(0x1F0FFF, false, process.Id);
    }

    public void Close()
    {
        CloseHandle(processHandle);
        processHandle = IntPtr.Zero;
    }

    public byte[] Read(int address, int size)
    {
        var buffer = new byte[size];
        ReadProcessMemory(processHandle, (IntPtr)address, buffer, size, out _);
        return buffer;
    }

    public void Write(int address, byte[] data)
    {
        WriteProcessMemory(processHandle, (IntPtr)address, data, data.Length, out _);
    }
}
