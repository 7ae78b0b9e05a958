/*
 * Reads and writes one named property of an Inventor document as text through the standard
 * TextReader and TextWriter interfaces. The reader starts on an empty string. TryReadProperty then
 * copies the property's string value into a fresh StringReader, and every read call is passed on
 * to that reader. The writer is a StringWriter that collects text in memory and sends it to the
 * document only when Save is called. So a caller must call TryReadProperty before reading, or it
 * reads nothing, and must call Save after writing, or the property stays unchanged.
 */
using System;
using System.Globalization;
using System.IO;

using Autodesk.Factory.Common.Utility.Inv;

using Inventor;

namespace Autodesk.Factory.Common.IO
{
    /// <summary>Allows for convenient reading of inventor document properties, such WorkDirection.xml in TrueType Convertor, as text, using standard .NET IO methods. </summary>
    public class InventorPropertyTextReader : TextReader
    {
        #region Constructors
        /// <summary>
        /// An empty set name or property name is rejected in the same way as a null one, with
        /// ArgumentNullException.
        /// </summary>
        public InventorPropertyTextReader(Document doc, string propertySetName, string propertyName)
        {
            if (doc == null)
                throw new ArgumentNullException("doc");

            if (string.IsNullOrEmpty(propertySetName))
                throw new ArgumentNullException("propertySetName");

            if (string.IsNullOrEmpty(propertyName))
                throw new ArgumentNullException("propertyName");

            m_doc = doc;
            m_propertySetName = propertySetName;
            m_propertyName = propertyName;
            // 先用一个空的StringReader，获得ReadXXX等方法，防止使用时出现稀奇古怪的异常。
            m_internalReader = new StringReader(string.Empty);
        }

        /// <summary>
        /// Returns false and leaves the current reader and its position untouched when the property
        /// set or property is missing. On success, the reader restarts at the first character of
        /// the property's current value, so calling this again re-reads the property from the
        /// start.
        /// </summary>
        public bool TryReadProperty()
        {
            Property property;
            if (PropertyUtils.TryGetProperty(m_doc, m_propertySetName, m_propertyName, out property) == false)
                return false;

            // A value that is not a string becomes empty text.
            m_text = property.Value as string ?? string.Empty;

            // The previous reader is released before it is replaced, so repeated calls do not
            // leave old StringReader instances open.
            if (m_internalReader != null)
                m_internalReader.Dispose();

            m_internalReader = new StringReader(m_text);

            return true;
        }
        #endregion


        #region Public Methods Implemented From  TextReader
        public override void Close()
        {
            Dispose(true);
        }

        /// <summary>
        /// Clears the cached text along with the inner reader. The constructor always assigns the
        /// inner reader, so it is present here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            m_internalReader.Dispose();
            m_text = null;

            base.Dispose (disposing);
        }

        /// <summary>
        /// Peek and Read return -1 once the property text is used up, in the same way as
        /// StringReader.
        /// </summary>
        public override int Peek()
        {
            if (m_internalReader == null)
                throw new InvalidOperationException();
            return m_internalReader.Peek();
        }


        public override int Read()
        {
            if (m_internalReader == null)
                throw new InvalidOperationException();
            return m_internalReader.Read();
        }

        public override int Read(char[] buffer, int index, int count)
        {
            if (m_internalReader == null)
                throw new InvalidOperationException();
            return m_internalReader.Read(buffer, index, count);
        }

        public override string ReadLine()
        {
            if (m_internalReader == null)
                throw new InvalidOperationException();
            return m_internalReader.ReadLine();
        }

        public override string ReadToEnd()
        {
            if (m_internalReader == null)
                throw new InvalidOperationException();
            return m_internalReader.ReadToEnd();
        }

        #endregion


        #region Inner Variables
        readonly Document m_doc;
      
        readonly string m_propertySetName;
        readonly string m_propertyName;

        string m_text;

        StringReader m_internalReader;
        #endregion
    }



    /// <summary>Allows for convenient writing of inventor document properties, such WorkDirection.xml in TrueType Convertor, as text, using standard .NET IO methods.</summary>
    public class InventorPropertyTextWriter : StringWriter
    {
        #region Constructors
        /// <summary>
        /// The invariant culture makes numbers written through Write(double) and similar overloads
        /// use '.' as the decimal separator, whatever the user's locale is.
        /// </summary>
        public InventorPropertyTextWriter(Document doc, string propertySetName, string propertyName) :
            base (CultureInfo.InvariantCulture)
        {
            if (doc == null)
                throw new InvalidOperationException();

            if (string.IsNullOrEmpty(propertySetName))
                throw new ArgumentNullException("propertySetName");

            if (string.IsNullOrEmpty(propertyName))
                throw new ArgumentNullException("propertyName");

            m_doc = doc;
            m_propertySetName = propertySetName;
            m_propertyName = propertyName;
        }
        #endregion


        #region Public Methods
        /// <summary>To save the current data contained in the underlying StringBuilder instance to the associated inventor document property.</summary>
        public void Save()
        {
            // The buffer is not cleared here, so a second Save writes all text written since
            // construction, not only the text written after the first Save.
            string txt = GetStringBuilder().ToString();
           
            // The property set is created on demand, so Save also works on a document that has
            // never had this set.
            PropertySet propertySet = PropertyUtils.GetOrCreatePropertySet(m_doc, m_propertySetName);

            Property property;
            // An existing property is overwritten in place. Otherwise a new one is added, with
            // Type.Missing for the optional identifier argument.
            if (PropertyUtils.TryGetProperty(propertySet, m_propertyName, out property) == false)
            {
                property = propertySet.Add(txt, m_propertyName, Type.Missing);
            }
            else
            {
                property.Value = txt;
            }

            Flush();
        }
        #endregion


        #region Inner Variables
        readonly Document m_doc;
        readonly string m_propertySetName;
        readonly string m_propertyName;
        #endregion
    }
}
