/*
 * Keeps the reading settings (field separator, text indicator, header row, automatic flag, comment
 * text) in a small XML file in isolated storage. The constructor takes defaults and then calls
 * Load, which replaces them with stored values. Each property setter rewrites the whole file
 * through Save, but only when the value really changes. Files in older formats are read by their
 * version attribute, and settings an old version lacked fall back to false or an empty string.
 */
using System;
using System.Xml;
using System.IO;
using System.IO.IsolatedStorage;
using System.Text;

namespace InteractiveSieve
{
    class clsConfig
    {
        /// <summary>
        /// Load and Save both use this name, so changing it means earlier stored settings are no
        /// longer found.
        /// </summary>
        const string fileName = "InteractiveSieve.config";
        /// <summary>
        /// Save always writes this version. Load reads 1.0, 1.1 and 1.2 with fewer attributes and
        /// treats any other version string as having all of them.
        /// </summary>
        const string configFileVersion = "1.3";
        const string tag_version = "version";
        const string tag_fieldSeparator = "fieldSeparator";
        const string tag_textIndicator = "textIndicator";
        const string tag_headerRow = "headerRow";
        const string tag_automatic = "automatic";
        const string tag_ignoreComment = "ignoreComment";

        private char _fieldSeparator;
        private char _textIndicator;
        private bool _headerRow;
        private bool _automatic;
        private string _ignoreComment;

        /// <summary>
        /// Caller defaults matter only for values the stored file does not supply; automatic and
        /// ignoreComment have no caller default.
        /// </summary>
        public clsConfig(char defaultFieldSeparator, char defaultTextIndicator, bool defaultHeaderRow)
        {
            _fieldSeparator = defaultFieldSeparator;
            _textIndicator = defaultTextIndicator;
            _headerRow = defaultHeaderRow;
            _automatic = false;
            _ignoreComment = "";

            Load();
        }

        public char fieldSeparator
        {
            get { return _fieldSeparator; }
            set
            {
                // Comparing first avoids rewriting the file when the same value is assigned again.
                if (_fieldSeparator != value)
                {
                    _fieldSeparator = value;
                    Save();
                }
            }
        }

        public char textIndicator
        {
            get { return _textIndicator; }
            set
            {
                if (_textIndicator != value)
                {
                    _textIndicator = value;
                    Save();
                }
            }
        }

        public bool headerRow
        {
            get { return _headerRow; }
            set
            {
                if (_headerRow != value)
                {
                    _headerRow = value;
                    Save();
                }
            }
        }

        public bool automatic
        {
            get { return _automatic; }
            set
            {
                if (_automatic != value)
                {
                    _automatic = value;
                    Save();
                }
            }
        }

        public string ignoreComment
        {
            get { return _ignoreComment; }
            set
            {
                if (_ignoreComment != value)
                {
                    _ignoreComment = value;
                    Save();
                }
            }
        }

        private void Load()
        {
            IsolatedStorageFileStream isoStream;

            // open stream

            try
            {
                // If the file is missing or cannot be opened, Load returns and the constructor
                // defaults stay.
                isoStream = new IsolatedStorageFileStream(fileName, FileMode.Open, FileAccess.Read);
            }
            catch (Exception)
            {
                return;
            }

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // A null resolver stops the XML loader from fetching external resources such as
                // DTDs.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(isoStream);

                // A missing attribute makes the indexer return null, and .Value then throws. The
                // catch below turns that into an early return, keeping whatever fields were
                // already read.
                string version = xmlDoc.DocumentElement.Attributes[tag_version].Value;

                // Only the first character is kept; an empty attribute throws on [0] and ends
                // loading the same way.
                _fieldSeparator = xmlDoc.DocumentElement.Attributes[tag_fieldSeparator].Value[0];

                _textIndicator = xmlDoc.DocumentElement.Attributes[tag_textIndicator].Value[0];

                _automatic = false;
                _ignoreComment = "";

                // Version 1.0 lacks headerRow, 1.1 also lacks automatic, and 1.2 also lacks
                // ignoreComment, so each older version skips reading what it lacks.
                if (version == "1.0")
                {
                    _headerRow = false;
                }
                else
                {
                    bool headerRowValue;

                    bool headerRowOk = Boolean.TryParse(xmlDoc.DocumentElement.Attributes[tag_headerRow].Value, out headerRowValue);
                    // An unparseable value such as "yes" gives false; "True" or "true" gives true.
                    _headerRow = headerRowOk & headerRowValue;

                    if (version != "1.1")
                    {
                        bool automaticValue;

                        bool automaticOk = Boolean.TryParse(xmlDoc.DocumentElement.Attributes[tag_automatic].Value, out automaticValue);
                        _automatic = automaticOk & automaticValue;

                        if (version != "1.2")
                        {
                            _ignoreComment = xmlDoc.DocumentElement.Attributes[tag_ignoreComment].Value;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The finally block below closes the stream on success, on failure and on this
                // early return alike.
                return;
            }
            finally
            {
                // close 

                isoStream.Close();
                isoStream.Dispose();
            }
        }

        private void Save()
        {
            IsolatedStorageFileStream isoStream;

            // open stream

            try
            {
                // FileMode.Create truncates any existing file, so each save replaces the whole
                // configuration.
                isoStream = new IsolatedStorageFileStream(fileName, FileMode.Create, FileAccess.Write);
            }
            catch (Exception)
            {
                return;
            }

            try
            {
                XmlTextWriter xmlWriter = new XmlTextWriter(isoStream, Encoding.Unicode);

                xmlWriter.WriteStartElement("config");
                xmlWriter.WriteAttributeString(tag_version, configFileVersion);
                xmlWriter.WriteAttributeString(tag_fieldSeparator, _fieldSeparator.ToString());
                xmlWriter.WriteAttributeString(tag_textIndicator, _textIndicator.ToString());
                // bool.ToString writes "True" or "False", which Boolean.TryParse in Load reads
                // back.
                xmlWriter.WriteAttributeString(tag_headerRow, _headerRow.ToString());
                xmlWriter.WriteAttributeString(tag_automatic, _automatic.ToString());
                xmlWriter.WriteAttributeString(tag_ignoreComment, _ignoreComment);
                xmlWriter.WriteEndElement();

                xmlWriter.Close();
            }
            catch (Exception)
            {
                // Write failures are ignored, so a setter's new value stays in memory even when it
                // is not stored.
                return;
            }
            finally
            {
                // close 

                isoStream.Close();
                isoStream.Dispose();
            }
        }
    }
}
