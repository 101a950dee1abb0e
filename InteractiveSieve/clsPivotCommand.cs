/*
 * Plain data record holding a hide or color command, its color and selected string pairs.
 */
using System.Collections.Generic;
using System.Drawing;

namespace InteractiveSieve
{
    public class clsPivotCommand
    {
        public enum Command { none, hide, color };

        public Command command;
        public Color color;
        public List<KeyValuePair<string, string>> selected;
    }
}
