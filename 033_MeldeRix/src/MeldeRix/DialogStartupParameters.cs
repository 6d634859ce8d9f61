/*
 * Carries one System.Drawing.Point, stored and returned unchanged through Position; it starts at
 * (0, 0).
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using MeldeRix.Verifier;
namespace MeldeRix
{
    public class DialogStartupParameters
    {
        System.Drawing.Point position;
        public System.Drawing.Point Position
        {
            get { return position; }
            set { position = value; }
        }
    }
}
