/*
 * Starts a runtime executable found either beside this launcher or in a named subfolder,
 * forwarding the launcher's own arguments. The working directory is set to whichever folder holds
 * the executable. Each argument is quoted by QuoteArgument and the results are joined with spaces.
 * Failures are reported in dialogs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

class NaeaneLauncher
{
    [STAThread]
    static void Main(string[] args)
    {
        try
        {
            string currentDir = AppDomain.CurrentDomain.BaseDirectory;
            string exePath = Path.Combine(currentDir, "naeane_runtime.exe");
            string subFolderPath = Path.Combine(currentDir, "내안에AI비서_PC배포용", "naeane_runtime.exe");

            string targetExe = null;
            string workingDir = currentDir;

            // The copy beside the launcher wins when both exist.
            if (File.Exists(exePath))
            {
                targetExe = exePath;
                workingDir = currentDir;
            }
            else if (File.Exists(subFolderPath))
            {
                targetExe = subFolderPath;
                workingDir = Path.Combine(currentDir, "내안에AI비서_PC배포용");
            }

            if (targetExe == null)
            {
                MessageBox.Show("내안에 AI 비서 실행 엔진(naeane_runtime.exe)을 찾을 수 없습니다.\n폴더 압축이 완전히 풀렸는지 확인해 주세요.", "내안에 AI 비서", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = targetExe;
            psi.WorkingDirectory = workingDir;
            if (args != null && args.Length > 0)
            {
                string[] quotedArgs = new string[args.Length];
                for (int i = 0; i < args.Length; i++)
                {
                    quotedArgs[i] = QuoteArgument(args[i]);
                }
                psi.Arguments = string.Join(" ", quotedArgs);
            }
            psi.UseShellExecute = false;
            Process.Start(psi);
        }
        catch (Exception ex)
        {
            MessageBox.Show("실행 중 오류가 발생했습니다:\n" + ex.Message, "내안에 AI 비서", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    static string QuoteArgument(string arg)
    {
        if (arg == null)
        {
            // A null argument yields an empty string, not a quoted empty argument.
            return string.Empty;
        }
        // Non-empty arguments without spaces, tabs or quotes pass through unchanged; an empty
        // argument is quoted so it is still passed.
        if (arg.Length > 0 && arg.IndexOfAny(new[] { ' ', '\t', '"' }) < 0)
        {
            return arg;
        }
        string escaped = arg.Replace("\"", "\\\"");
        // A trailing backslash is doubled so it does not escape the closing quote, e.g. C:\a b\
        // becomes "C:\a b\\".
        if (escaped.EndsWith("\\"))
        {
            escaped += "\\";
        }
        return "\"" + escaped + "\"";
    }
}
