/*
 * Errors when the highest number among loops that hold devices is greater than the number of such
 * loops, and empty loops are ignored. For example, devices on loops 1 and 3 give count 2 and
 * maximum 3, which fails, while loops 1 and 2 pass.
 */
namespace Lorletor.Panel.ConfigTransfer.UK
{
    public class EmptyLoops : CheckPanel
    {
        public EmptyLoops(PanelConfig.Panel p)
            : base(p) { }

        public override void PerformCheck(bool deMode)
        {
            int cnt = 0;
            byte max = 0;
            foreach (PanelConfig.Loop l in panel.Loops.Values)
                if (l.Devices.Count > 0)
                {
                    cnt++;
                    max = System.Math.Max(max, l.Number);
                }
            if(max > cnt)
                throw new CheckFailureError();
        }

        public override string Message
        {
            get { return Properties.CheckMessages.EmptyLoops; }
        }
    }
}
