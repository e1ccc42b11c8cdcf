using System;
using System.Windows.Forms;

namespace MachineLayoutExample
{
    /// <summary>
    /// The host's part: tells the screen who is signed in (the user id from the first argument)
    /// and which program, function and project it runs as, then runs it.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            ClientUtils.UserPara1 = args.Length > 0 ? args[0] : "";
            ClientUtils.fProgramName = "Machine";
            ClientUtils.fFunctionName = "Machine Layout";
            ClientUtils.fCurrentProject = "MachineLayout";
            Application.Run(new MachineLayoutdll.fMain());
        }
    }
}
