/*
 * Validates XML text against a schema in two ways. Validate takes a compiled XmlSchema, counts
 * errors in thread-static fields through a static handler and returns only pass or fail.
 * ValidateXMLString loads the schema from an XSD file, reads the text as encoded bytes, gathers
 * formatted messages in an instance field and returns them through an out parameter. In both,
 * reading the document to its end is what raises the validation events.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;

namespace Infrastructure.Validation
{
    public class XMLValidator
    {
        // One count per thread: the static handler fires on the thread that runs Validate.
        [System.ThreadStatic]
        private static int ErrorCount = 0;
        [System.ThreadStatic]
        private static string ErrorMessage = string.Empty;
        /// <summary>
        /// Cleared at the start of each ValidateXMLString call and filled by
        /// XMLValidationEventHandler.
        /// </summary>
        private string _validationErrors = string.Empty;

        public static void ValidationHandler(object sender, ValidationEventArgs args)
        {
            ErrorMessage = ErrorMessage + args.Message + "\r\n";
            ErrorCount++;
        }

        public bool Validate(string strXMLDoc, XmlSchema xmlSchema)
        {
            // Reset first: the thread-static values persist between calls on the same thread and
            // would carry earlier errors into this result.
            ErrorCount = 0;
            ErrorMessage = string.Empty;

            XmlDocument xmlDocument = new XmlDocument();
            // A null resolver keeps external resources from being fetched while loading. Malformed
            // XML throws from LoadXml instead of counting as an error.
            xmlDocument.XmlResolver = null;
            xmlDocument.LoadXml(strXMLDoc);
            XmlNodeReader xmlReader = new XmlNodeReader(xmlDocument);

            XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
            xmlReaderSettings.ValidationType = ValidationType.Schema;
            xmlReaderSettings.Schemas.Add(xmlSchema);
            // With a handler attached, schema errors go to it instead of being thrown, so
            // ErrorCount is the only signal.
            xmlReaderSettings.ValidationEventHandler += new ValidationEventHandler(ValidationHandler);

            XmlReader parserForValidationFromXml = XmlReader.Create(xmlReader, xmlReaderSettings);
            while (parserForValidationFromXml.Read())
            {
            }

            if (ErrorCount > 0)
                return false;

            return true;
        }        

        public bool ValidateXMLString(string XML, string TargetNamespace, string XSDFilePath, out string ValidationErrors, System.Text.Encoding encoder = null)
        {
            if (encoder == null)
            {
                encoder = new System.Text.UTF8Encoding(false);//default no BOM
            }
            byte[] bytes = encoder.GetBytes(XML);

            _validationErrors = string.Empty;
            XmlReaderSettings readSettings = new XmlReaderSettings();
            readSettings.ValidationType = ValidationType.Schema;

            // add XSD schema contents to the new schema object 
            if (string.IsNullOrEmpty(TargetNamespace.Trim()))
            {
                // A blank namespace passes null, which takes the target namespace declared in the
                // XSD itself. A null TargetNamespace throws at Trim above.
                readSettings.Schemas.Add(null, XSDFilePath);
            }
            else
            { 
                readSettings.Schemas.Add(TargetNamespace, XSDFilePath);
            }

            readSettings.ValidationEventHandler += new ValidationEventHandler(XMLValidationEventHandler);

            using (var xmlStream = new MemoryStream(bytes))
            {
                try
                {
                    using (XmlReader reader = XmlReader.Create(xmlStream, readSettings))
                    {
                        while (reader.Read()) // call Read method to trigger validation
                        {
                        }
                    }
                }
                catch (System.Exception e)
                {
                    // Anything thrown while reading, such as malformed XML, replaces the collected
                    // messages with a timestamped note, so the call returns false instead of
                    // throwing. Schema loading happens before the try and can still throw.
                    _validationErrors = string.Format("[{0}] Exception occurred during validation", System.DateTime.Now.ToString()) + System.Environment.NewLine + e.Message;
                }
                xmlStream.Dispose();
            }

            // The out value is always assigned: empty on success, the collected text on failure.
            ValidationErrors = string.Empty;
            if (string.IsNullOrEmpty(_validationErrors.Trim()))
                return true;
            else
            {
                ValidationErrors = _validationErrors;
                return false;
            }
                
        }        

        void XMLValidationEventHandler(object sender, ValidationEventArgs e)
        {
            // One entry per event, giving the line number in the byte stream, the severity and the
            // message.
            string ErrorMessage = string.Format(
                "LineNumber: {0} " + System.Environment.NewLine + "Severity: {1} " + System.Environment.NewLine + "XML Validation Exception Details: {2} ",
                e.Exception.LineNumber,
                e.Severity,
                e.Message
                );

            _validationErrors = _validationErrors + ErrorMessage + System.Environment.NewLine;
        }        
    }
}
