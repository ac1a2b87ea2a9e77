/*
 * Gives a process that has no console its own console window and points the standard streams at
 * it. CreateConsole calls AllocConsole, opens the console's output buffer twice (one handle for
 * stdout, one for stderr) and its input buffer once, and installs them as the process standard
 * handles with SetStdHandle. It then wraps those handles in .NET writers and a reader and makes
 * them Console.Out, Console.Error and Console.In. SetStdHandle must run first, because
 * Console.OpenStandardOutput and the others open whatever the standard handles are at the moment
 * they are called.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace OnsenV4
{
    public class CCreateConsole
    {
        /// <summary>
        /// Win32 generic access-right bits, combined with | into CreateFile's access mask; the U4
        /// marshalling on the parameter passes them as a 32-bit unsigned value.
        /// </summary>
        [Flags]
        private enum DesiredAccess : uint
        {
            GenericRead = 0x80000000,
            GenericWrite = 0x40000000,
            GenericExecute = 0x20000000,
            GenericAll = 0x10000000
        }

        /// <summary>
        /// Win32 selectors for the three standard handles, in the form SetStdHandle expects.
        /// </summary>
        private enum StdHandle
        {
            Input = -10,
            Output = -11,
            Error = -12
        }

        [DllImport("kernel32.dll")]
        private static extern bool AllocConsole();

        /// <summary>
        /// Security attributes and template handle are declared as uint, so the call sites pass 0
        /// for both: no security attributes and no template file.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr CreateFile(
            string lpFileName,
            [MarshalAs(UnmanagedType.U4)] DesiredAccess dwDesiredAccess,
            [MarshalAs(UnmanagedType.U4)] FileShare dwShareMode,
            uint lpSecurityAttributes,
            [MarshalAs(UnmanagedType.U4)] FileMode dwCreationDisposition,
            [MarshalAs(UnmanagedType.U4)] FileAttributes dwFlagsAndAttributes,
            uint hTemplateFile);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetStdHandle(StdHandle nStdHandle, IntPtr hHandle);

        /// <summary>
        /// コンソールウィンドウを作りリダイレクトする
        /// コンソールアプリケーションの場合は不要
        /// </summary>
        public static void CreateConsole()
        {
            // AllocConsole fails when the process already has a console, and in that case nothing
            // below runs and the existing streams stay as they are.
            if (true == AllocConsole())
            {
                // コンソールのstdoutハンドルのファイルオブジェクトを作る
                IntPtr hConOut = CreateFile(
                    "CONOUT$",
                    DesiredAccess.GenericRead | DesiredAccess.GenericWrite,
                    FileShare.ReadWrite,
                    0,
                    FileMode.Open,
                    FileAttributes.Normal,
                    0);

                // コンソールのstderrハンドルのファイルオブジェクトを作る
                IntPtr hConErr = CreateFile(
                    "CONOUT$",
                    DesiredAccess.GenericRead | DesiredAccess.GenericWrite,
                    FileShare.ReadWrite,
                    0,
                    FileMode.Open,
                    FileAttributes.Normal,
                    0);

                // コンソールのstdinハンドルのファイルオブジェクトを作る
                IntPtr hConIn = CreateFile(
                    "CONIN$",
                    DesiredAccess.GenericRead,
                    FileShare.Read,
                    0,
                    FileMode.Open,
                    FileAttributes.Normal,
                    0);

                // ファイルオブジェクトの作成に失敗していたら終了する
                if (hConOut == new IntPtr(-1))
                {
                    // CreateFile reports failure with INVALID_HANDLE_VALUE, which is -1 as a
                    // pointer; the error code is readable because the import sets SetLastError.
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
                if (hConErr == new IntPtr(-1))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
                if (hConIn == new IntPtr(-1))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }

                // 各ハンドルにコンソールをバインドする
                if (false == SetStdHandle(StdHandle.Output, hConOut))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
                if (false == SetStdHandle(StdHandle.Error, hConErr))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
                if (false == SetStdHandle(StdHandle.Input, hConIn))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }

                // 標準ストリームの出力UTF-8・BOM無し
                StreamWriter stdOut = new StreamWriter(Console.OpenStandardOutput(), new UTF8Encoding(false));
                // 標準ストリームの出力UTF-8・BOM無し
                StreamWriter stdErr = new StreamWriter(Console.OpenStandardError(), new UTF8Encoding(false));
                // 標準ストリームの入力UTF-16LE・BOM無し
                StreamReader stdIn = new StreamReader(Console.OpenStandardInput(), new UnicodeEncoding(false, false));
                // AutoFlush sends every write to the console at once instead of leaving it in the
                // writer's buffer.
                stdOut.AutoFlush = true;
                stdErr.AutoFlush = true;

                // From here Console.Write and related calls go through the UTF-8 writers built
                // above, not the streams .NET set up at startup.
                Console.SetOut(stdOut);
                Console.SetError(stdErr);
                Console.SetIn(stdIn);
                // The console encodings match the wrappers: UTF-8 for output, UTF-16 for input.
                Console.OutputEncoding = Encoding.UTF8;
                Console.InputEncoding = Encoding.Unicode;
            }
        }
    }
}
