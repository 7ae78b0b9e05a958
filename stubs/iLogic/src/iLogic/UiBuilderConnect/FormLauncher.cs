// Stand-in for the iLogic API: opens a document's iLogic form. There is no form UI here: Show marks the
// form open; ChangeValues and Close stand for the user's edits and closing it.
using System;
using System.Collections.Generic;

namespace iLogic.UiBuilderConnect
{
    public class FormLauncher
    {
        public FormLauncher(Inventor.Document document, string formName)
        {
            Document = document; FormName = formName;
        }

        public Inventor.Document Document { get; }
        public string FormName { get; }
        public bool IsShown { get; private set; }

        public event EventHandler<ValuesChangeEventArgs> ValuesChange;
        public event EventHandler FormClosing;

        public void Show() => IsShown = true;

        public void ChangeValues(IDictionary<string, string> values) => ValuesChange?.Invoke(this, new ValuesChangeEventArgs(values));

        public void Close()
        {
            IsShown = false;
            FormClosing?.Invoke(this, EventArgs.Empty);
        }
    }
}
