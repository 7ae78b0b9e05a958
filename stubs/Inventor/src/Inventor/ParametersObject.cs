// Stand-in for the Inventor API: a document's parameters, kept in memory and in its stand-in file form.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Inventor
{
    internal class ParametersObject : Parameters, UserParameters
    {
        internal readonly List<ParameterObject> Items = new List<ParameterObject>();

        public int Count => Items.Count;

        /// <summary>By 1-based index or by name; a missing one throws as the API does.</summary>
        public Parameter this[object Index]
        {
            get
            {
                if (Index is int i)
                    return Items[i - 1];
                var found = Items.Find(p => p.Name == (string)Index);
                if (found == null)
                    throw new ArgumentException("No parameter named " + Index + ".");
                return found;
            }
        }

        public UserParameters UserParameters => this;

        public UserParameter AddByExpression(string Name, string Expression, object UnitsSpecifier)
        {
            if (Items.Exists(p => p.Name == Name))
                throw new ArgumentException("Parameter " + Name + " already exists.");
            var parameter = new ParameterObject(Name, Expression, UnitsSpecifier);
            Items.Add(parameter);
            return parameter;
        }

        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }
}
