// C# side of the MProtect plug-in (see MProtect.c): the types FileSaveScript passes to it and reads
// its status codes as. A decrypt returning 0 has succeeded; any other code is a failure.
using System.Runtime.InteropServices;

// Passed by value to MP_FileEncrypt/MP_FileDecrypt after MP_FilePropertyInit has filled it in.
[StructLayout(LayoutKind.Sequential)]
public struct MP_FILE_PROPERTY
{
    public uint Key;
}

public enum MP_STATUS
{
    MP_STATUS_FILE_MODIFIED_BUFFER = 1,
    MP_STATUS_FILE_INCOMPLETE_BUFFER = 2,
}
