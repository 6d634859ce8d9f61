// Stand-in for the WCF service host of the SolroTro machine (the server side of WCF; CoreWCF is
// not served): an HttpListener on 127.0.0.1 that reads the SOAP requests the WCF clients send
// (WSHttpBinding: SOAP 1.2 + WS-Addressing 1.0, security None; BasicHttpBinding: SOAP 1.1),
// finds the operation of the service contract by its action, reads the parameters with the
// DataContractSerializer, calls the method of the same name on the implementation object and
// writes the result (or a SOAP fault) back. Operations the implementation has no method for are
// answered with a fault.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Text;
using System.Threading;
using System.Xml;

namespace MachineServer
{
    public class SoapHost : IDisposable
    {
        private class Endpoint
        {
            public ContractDescription Contract;
            public object Implementation;
        }

        private readonly HttpListener m_Listener = new HttpListener();
        private readonly Dictionary<string, Endpoint> m_Endpoints = new Dictionary<string, Endpoint>(StringComparer.OrdinalIgnoreCase);
        private Thread m_Thread;

        /// <summary>One line per served call goes here (Console.Out unless set otherwise).</summary>
        public TextWriter Log { get; set; } = Console.Out;

        /// <summary>
        /// Serves _Contract at _Address (http://127.0.0.1:port/path) with the methods of
        /// _Implementation.
        /// </summary>
        public void AddService(string _Address, Type _Contract, object _Implementation)
        {
            Uri uri = new Uri(_Address);
            if (!IPAddress.IsLoopback(IPAddress.Parse(uri.Host)))
            {
                throw new ArgumentException("The stand-in listens on 127.0.0.1 only: " + _Address);
            }

            string prefix = uri.GetLeftPart(UriPartial.Path).TrimEnd('/') + "/";
            m_Listener.Prefixes.Add(prefix);
            m_Endpoints[new Uri(prefix).AbsolutePath] = new Endpoint { Contract = ContractDescription.GetContract(_Contract), Implementation = _Implementation };
        }

        public void Open()
        {
            m_Listener.Start();
            m_Thread = new Thread(Listen) { IsBackground = true, Name = "SOAP host" };
            m_Thread.Start();
        }

        public void Dispose()
        {
            m_Listener.Close();
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = m_Listener.GetContext();
                }
                catch (Exception)
                {
                    // Closed.
                    return;
                }

                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext _Context)
        {
            bool soap12 = (_Context.Request.ContentType ?? "").StartsWith("application/soap+xml", StringComparison.OrdinalIgnoreCase);
            MessageVersion version = soap12 ? MessageVersion.Soap12WSAddressing10 : MessageVersion.Soap11;
            Message reply;
            int status = 200;

            try
            {
                Endpoint endpoint;
                string path = _Context.Request.Url.AbsolutePath.TrimEnd('/') + "/";
                if (!m_Endpoints.TryGetValue(path, out endpoint))
                {
                    _Context.Response.StatusCode = 404;
                    _Context.Response.Close();
                    return;
                }

                byte[] body;
                using (var memory = new MemoryStream())
                {
                    _Context.Request.InputStream.CopyTo(memory);
                    body = memory.ToArray();
                }

                Message request = Message.CreateMessage(XmlDictionaryReader.CreateTextReader(body, XmlDictionaryReaderQuotas.Max), int.MaxValue, version);
                string action = request.Headers.Action ?? (_Context.Request.Headers["SOAPAction"] ?? "").Trim('"');
                reply = Dispatch(endpoint, request, action, version, out status);
            }
            catch (Exception e)
            {
                status = 500;
                reply = Fault(version, true, e.GetType().Name + ": " + e.Message, null);
            }

            try
            {
                _Context.Response.StatusCode = status;
                _Context.Response.ContentType = soap12 ? "application/soap+xml; charset=utf-8" : "text/xml; charset=utf-8";
                using (var memory = new MemoryStream())
                {
                    using (XmlDictionaryWriter writer = XmlDictionaryWriter.CreateTextWriter(memory, new UTF8Encoding(false), false))
                    {
                        reply.WriteMessage(writer);
                    }

                    _Context.Response.ContentLength64 = memory.Length;
                    _Context.Response.OutputStream.Write(memory.GetBuffer(), 0, (int)memory.Length);
                }
                _Context.Response.Close();
            }
            catch (Exception e)
            {
                Log.WriteLine("SOAP host: reply not sent: " + e.Message);
            }
        }

        private Message Dispatch(Endpoint _Endpoint, Message _Request, string _Action, MessageVersion _Version, out int _Status)
        {
            OperationDescription operation = _Endpoint.Contract.Operations.FirstOrDefault(o => o.Messages[0].Action == _Action);
            if (operation == null)
            {
                _Status = 500;
                return Fault(_Version, false, "No operation of " + _Endpoint.Contract.Name + " has the action " + _Action, _Request);
            }

            MessageBodyDescription requestBody = operation.Messages[0].Body;
            MethodInfo contractMethod = operation.SyncMethod;
            MethodInfo method = _Endpoint.Implementation.GetType().GetMethod(contractMethod.Name, contractMethod.GetParameters().Select(p => p.ParameterType).ToArray());
            if (method == null)
            {
                _Status = 500;
                return Fault(_Version, true, "The stand-in does not serve " + _Endpoint.Contract.Name + "." + operation.Name, _Request);
            }

            // Parameters come in a wrapper element named after the operation, one child per
            // parameter, in the contract's order.
            var arguments = new object[requestBody.Parts.Count];
            using (XmlDictionaryReader reader = _Request.GetReaderAtBodyContents())
            {
                reader.ReadStartElement(requestBody.WrapperName, requestBody.WrapperNamespace);
                foreach (MessagePartDescription part in requestBody.Parts.OrderBy(p => p.Index))
                {
                    reader.MoveToContent();
                    if (reader.IsStartElement(part.Name, part.Namespace))
                    {
                        arguments[part.Index] = Serializer(part, operation).ReadObject(reader, true);
                    }
                    else if (part.Type.IsValueType)
                    {
                        arguments[part.Index] = Activator.CreateInstance(part.Type);
                    }
                }
            }

            object result;
            try
            {
                result = method.Invoke(_Endpoint.Implementation, arguments);
            }
            catch (TargetInvocationException e)
            {
                _Status = 500;
                Log.WriteLine("{0}.{1} failed: {2}", _Endpoint.Contract.Name, operation.Name, e.InnerException.Message);
                return Fault(_Version, true, e.InnerException.GetType().Name + ": " + e.InnerException.Message, _Request);
            }

            Log.WriteLine("{0}.{1}({2}) served", _Endpoint.Contract.Name, operation.Name, string.Join(", ", arguments));

            MessageBodyDescription replyBody = operation.Messages[1].Body;
            Message reply = Message.CreateMessage(_Version, operation.Messages[1].Action, new ReplyBodyWriter(replyBody, result, replyBody.ReturnValue == null ? null : Serializer(replyBody.ReturnValue, operation)));
            Correlate(reply, _Request);
            _Status = 200;
            return reply;
        }

        private static DataContractSerializer Serializer(MessagePartDescription _Part, OperationDescription _Operation)
        {
            return new DataContractSerializer(_Part.Type, _Part.Name, _Part.Namespace, _Operation.KnownTypes);
        }

        private static Message Fault(MessageVersion _Version, bool _Receiver, string _Reason, Message _Request)
        {
            FaultCode code = _Receiver ? new FaultCode("Receiver", new FaultCode("InternalServiceFault", "http://schemas.microsoft.com/net/2005/12/windowscommunicationfoundation/dispatcher"))
                                       : new FaultCode("Sender", new FaultCode("ActionNotSupported", "http://schemas.microsoft.com/ws/2005/05/addressing/none"));
            Message fault = Message.CreateMessage(_Version, code, _Reason, _Version.Addressing == AddressingVersion.None ? null : "http://www.w3.org/2005/08/addressing/soap/fault");
            if (_Request != null)
            {
                Correlate(fault, _Request);
            }
            return fault;
        }

        private static void Correlate(Message _Reply, Message _Request)
        {
            if (_Reply.Version.Addressing != AddressingVersion.None && _Request.Headers.MessageId != null)
            {
                _Reply.Headers.RelatesTo = _Request.Headers.MessageId;
            }
        }

        /// <summary>
        /// Writes the reply wrapper (operation name + "Response") holding the return value.
        /// </summary>
        private class ReplyBodyWriter : BodyWriter
        {
            private readonly MessageBodyDescription m_Body;
            private readonly object m_Result;
            private readonly DataContractSerializer m_Serializer;

            public ReplyBodyWriter(MessageBodyDescription _Body, object _Result, DataContractSerializer _Serializer)
                : base(true)
            {
                m_Body = _Body;
                m_Result = _Result;
                m_Serializer = _Serializer;
            }

            protected override void OnWriteBodyContents(XmlDictionaryWriter _Writer)
            {
                _Writer.WriteStartElement(m_Body.WrapperName, m_Body.WrapperNamespace);
                if (m_Serializer != null)
                {
                    m_Serializer.WriteObject(_Writer, m_Result);
                }
                _Writer.WriteEndElement();
            }
        }
    }
}
