// Stand-in for the postal address-proofing web service (ExternalMailingAddressProofingCS_v1_1),
// which can't be had here: answers validateAddresses SOAP 1.1 requests on 127.0.0.1.
// Usage: mono AddressService.exe PORT [DATAFILE]
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using DalneBex.sydatiaWebservicesv11;

namespace AddressService
{
    /// <summary>
    /// Answers validateAddresses SOAP requests over HTTP on the loopback address, one at a time.
    /// Main loads the address book and builds the request and response serializers once, from the
    /// client class's own validateAddresses method. Answer then reads the SOAP body, answers a
    /// missing list, an empty list or more than 100 addresses with a general error, and otherwise
    /// lets the book validate each address with its index. Write wraps the results and the general
    /// error in a SOAP envelope. A method other than POST gets status 405, and any exception while
    /// answering aborts that response.
    /// </summary>
    class Program
    {
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

        static AddressBook book;
        static SoapDocumentMethodAttribute operation;
        static XmlSerializer requestSerializer;
        static XmlSerializer responseSerializer;

        static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: AddressService.exe PORT [DATAFILE]");
                return 2;
            }
            book = AddressBook.Load(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AddressServiceData.txt"));
            CreateSerializers();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("AddressService listening on http://127.0.0.1:{0}/", port);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    context.Response.Abort();
                }
            }
        }

        /// <summary>
        /// The request and response messages as the client class maps them: built from the
        /// parameters of its validateAddresses method, so both sides share one definition.
        /// </summary>
        static void CreateSerializers()
        {
            MethodInfo method = typeof(ExternalMailingAddressProofingCS_v1_1).GetMethod("validateAddresses");
            operation = (SoapDocumentMethodAttribute)method.GetCustomAttributes(typeof(SoapDocumentMethodAttribute), false)[0];
            ParameterInfo[] parameters = method.GetParameters();
            XmlReflectionMember[] input = parameters.Where(p => !p.IsOut).Select(p => Member(p.Name, p.ParameterType, p)).ToArray();
            XmlReflectionMember[] output = new[] { Member("validateAddressesResult", method.ReturnType, method.ReturnParameter) }
                .Concat(parameters.Where(p => p.IsOut).Select(p => Member(p.Name, p.ParameterType.GetElementType(), p))).ToArray();
            XmlReflectionImporter importer = new XmlReflectionImporter();
            XmlSerializer[] serializers = XmlSerializer.FromMappings(new XmlMapping[]
            {
                importer.ImportMembersMapping(operation.RequestElementName, operation.RequestNamespace, input, true),
                importer.ImportMembersMapping(operation.ResponseElementName, operation.ResponseNamespace, output, true),
            });
            requestSerializer = serializers[0];
            responseSerializer = serializers[1];
        }

        static XmlReflectionMember Member(string name, Type type, ParameterInfo parameter)
        {
            return new XmlReflectionMember { MemberName = name, MemberType = type, XmlAttributes = new XmlAttributes(parameter) };
        }

        static void Answer(HttpListenerContext context)
        {
            if (context.Request.HttpMethod != "POST")
            {
                context.Response.StatusCode = 405;
                context.Response.Close();
                return;
            }
            object[] request = null;
            try
            {
                request = Read(context.Request.InputStream);
            }
            catch (Exception ex) when (ex is XmlException || ex is InvalidOperationException)
            {
                Console.Error.WriteLine("unreadable request: " + ex.Message);
            }
            AddressToValidateType[] addresses = request == null ? null : (AddressToValidateType[])request[0];
            ValidatedAddressResultType[] results = new ValidatedAddressResultType[0];
            GeneralErrorType generalError = null;
            if (addresses == null || addresses.Length == 0 || addresses.Length > 100)
            {
                generalError = new GeneralErrorType { ErrorSeverity = "error", ErrorCode = addresses == null ? "field_not_recognized" : addresses.Length == 0 ? "missing_field" : "anomaly_in_field" };
            }
            else
            {
                results = addresses.Select((a, i) => book.Validate(a, (ValidateAddressOptionsType)request[1], i)).ToArray();
            }
            Console.WriteLine("validateAddresses: {0}", generalError != null ? "general error " + generalError.ErrorCode
                : string.Join("; ", results.Select(r => r.id + ": " + (r.Error == null ? "ok" : string.Join(",", r.Error.Select(e => e.ErrorCode + "/" + e.ComponentRef))) + ", " + (r.ValidatedAddressList ?? new ValidatedAddressType[0]).Length + " address(es)")));
            Write(context.Response, new object[] { results, generalError });
        }

        static object[] Read(Stream body)
        {
            using (XmlReader reader = XmlReader.Create(body, new XmlReaderSettings { IgnoreWhitespace = true, IgnoreComments = true }))
            {
                reader.MoveToContent();
                reader.ReadStartElement("Envelope", SoapNs);
                if (reader.IsStartElement("Header", SoapNs))
                {
                    reader.Skip();
                }
                reader.ReadStartElement("Body", SoapNs);
                if (!reader.IsStartElement(operation.RequestElementName, operation.RequestNamespace))
                {
                    throw new InvalidOperationException("not a " + operation.RequestElementName + ": " + reader.Name);
                }
                return (object[])requestSerializer.Deserialize(reader);
            }
        }

        static void Write(HttpListenerResponse response, object[] message)
        {
            MemoryStream buffer = new MemoryStream();
            using (XmlWriter writer = XmlWriter.Create(buffer, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                writer.WriteStartElement("soap", "Envelope", SoapNs);
                writer.WriteStartElement("soap", "Body", SoapNs);
                responseSerializer.Serialize(writer, message);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            response.ContentType = "text/xml; charset=utf-8";
            response.ContentLength64 = buffer.Length;
            response.OutputStream.Write(buffer.GetBuffer(), 0, (int)buffer.Length);
            response.Close();
        }
    }
}
