// Stand-in for the iLogic API: the values a form changed (parameter name to value text).
using System;
using System.Collections.Generic;

namespace iLogic.UiBuilderConnect
{
    public class ValuesChangeEventArgs : EventArgs
    {
        public ValuesChangeEventArgs(IDictionary<string, string> parameters) { Parameters = parameters; }
        public IDictionary<string, string> Parameters { get; }
        public bool HandledByObserver { get; set; }
        public Inventor.Document Document { get; set; }
    }
}
