/*
 * Holds a settable string Value that starts empty rather than null.
 */
namespace Xamarin.MacDev {
    public class PString {
        public string Value {
            get;
            set;
        } = "";
    }
}
