/*
 * Adds nothing to the standard switch cell; the settings page builds its two switches from it.
 */
using Xamarin.Forms;

namespace Player
{
    public class CustomSwitchCell : Xamarin.Forms.SwitchCell
    {
        public CustomSwitchCell()
        {

        }
    }
}
