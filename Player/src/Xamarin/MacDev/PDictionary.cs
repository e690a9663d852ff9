/*
 * String-keyed dictionary of PString values; FromFile always throws NotSupportedException, so no
 * dictionary is loaded from a file.
 */
using System;
using System.Collections.Generic;

namespace Xamarin.MacDev {
    public class PDictionary : Dictionary<string, PString> {
        public static PDictionary FromFile (string name) {
            throw new NotSupportedException("Cannot load dictionaries.");
        }
    }
}
