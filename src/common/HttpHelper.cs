/*
 * Sends HTTP GET and form POST requests with HttpWebRequest and returns the response body, either
 * as a raw string or wrapped in a Response. Several methods change process-wide
 * ServicePointManager settings: the TLS protocol, the connection limit and, in HttpPost, the
 * certificate callback. Those values persist and affect every later request in the process. The
 * Response-returning methods catch any exception and report it as ok=false with the message. An
 * error status (4xx or 5xx) arrives as a WebException from GetResponse and takes that error path
 * rather than coming back as body text. HttpPost and both HttpGet overloads release their objects
 * through CloseResource in a finally block.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using WinMRDCToolLibrary;

namespace WinMRDCToolLibrary.Common
{
    public class HttpHelper
    {
        /// <summary>
        /// Throws on any failure instead of returning a Response, and decodes the body as UTF-8
        /// unless an encoding is given.
        /// </summary>
        public static string singleGet(string api_url, string content_type="",string auth="",Encoding encoding=null)
        {
            // The https check is case-sensitive, and setting the protocol changes it for the whole
            // process, not only for this request.
            if (api_url.StartsWith("https://"))
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            }

            HttpWebRequest req = WebRequest.CreateHttp(api_url);
            req.Method = "GET";
            req.Timeout = 30000;
            if (string.IsNullOrEmpty(content_type))
            {
                req.ContentType = "application/x-www-form-urlencoded";
            }
            else
            {
                req.ContentType = content_type;
            }

            if(!string.IsNullOrEmpty(auth))
            {
                // A fresh header collection holds only Authorization, and auth is sent verbatim,
                // so any scheme prefix such as "Bearer " must be part of it.
                req.Headers = new WebHeaderCollection();
                req.Headers.Add(HttpRequestHeader.Authorization, auth);
            }
            
            HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();

            StreamReader sr = null;
            if (encoding == null)
                sr = new StreamReader(rsp.GetResponseStream(), Encoding.UTF8);
            else
                sr = new StreamReader(rsp.GetResponseStream(), encoding);

            string result = sr.ReadToEnd();
            rsp.Close();
            sr.Close();
            return result;
        }

        /// <summary>
        /// Expects an already URL-encoded query. On success the body is in data and msg is empty;
        /// on failure msg holds the exception message.
        /// </summary>
        public static Response singlePost(string api_url, string query,System.Net.SecurityProtocolType protocol_type = System.Net.SecurityProtocolType.Tls12)
        {
            Response r = null;
            try
            {
                if (api_url.StartsWith("https://"))
                {
                    // Only https URLs set the process-wide protocol, to protocol_type, which
                    // defaults to TLS 1.2.
                    ServicePointManager.SecurityProtocol = protocol_type;
                }

                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(api_url);
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                // ContentLength counts characters while the writer encodes ASCII, so the query is
                // expected to be plain ASCII for the two to agree.
                req.ContentLength = query.Length;
                StreamWriter sw = new StreamWriter(req.GetRequestStream(), Encoding.ASCII);
                sw.Write(query);
                sw.Close();

                // The reader's default UTF-8 decoding is used, with no encoding option.
                StreamReader sr = new StreamReader(req.GetResponse().GetResponseStream());
                string result = sr.ReadToEnd();
                sr.Close();
                r = new Response(true, "", "", result);
            }
            catch (Exception ex)
            {
                r = new Response(false, ex.Message);
            }
            return r;
        }

        public static Response HttpPost(string Url, string postDataStr, Encoding Encode, string contenttype="")
        {
            Response r = new Response();
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            Stream reqstream = null;
            StreamReader streamReader = null;
            StringBuilder sb = new StringBuilder();
            try
            {
                byte[] bte;
                // With no encoding given, UTF-8 is used both for the request bytes and, through
                // Encode, for decoding the response.
                if (Encode == null)
                {
                    Encode = Encoding.GetEncoding("utf-8"); //默认utf-8
                    bte = Encoding.UTF8.GetBytes(postDataStr);
                }
                else
                {
                    bte = Encode.GetBytes(postDataStr);
                }

                System.GC.Collect();
                // For https the protocol, the certificate callback and HTTP/1.0 are set. The first
                // two are process-wide, so later requests to any host keep them.
                if (Url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                    request = (HttpWebRequest)WebRequest.Create(Url);
                    request.ProtocolVersion = HttpVersion.Version10;
                }
                else
                {
                    request = (HttpWebRequest)WebRequest.Create(Url);
                }
                request.Method = "POST";

                if (string.IsNullOrEmpty(contenttype))
                {
                    request.ContentType = "application/x-www-form-urlencoded";
                }
                else
                {
                    request.ContentType = contenttype;
                }

                // ContentLength is the encoded byte count rather than the character count, so
                // multi-byte text is sized correctly.
                request.ContentLength = bte.Length;

                request.KeepAlive = false;
                request.Timeout = 120000;

                // This is a process-wide limit on concurrent connections per host; the HttpGet
                // overloads set it to 512, so whichever method ran last decides the value in
                // force.
                System.Net.ServicePointManager.DefaultConnectionLimit = 200;

                using (reqstream = request.GetRequestStream())
                {
                    reqstream.Write(bte, 0, bte.Length);
                    reqstream.Close();
                }

                using (response = (HttpWebResponse)request.GetResponse())
                {
                    Stream stream = response.GetResponseStream();
                    //获取响应内容
                    StreamReader sr = new StreamReader(stream, Encode);
                    // Reads line by line until Peek reports the end of the stream. ReadLine drops
                    // line breaks, so a body of "a\r\nb" becomes "ab".
                    while (-1 != sr.Peek())
                    {
                        sb.Append(sr.ReadLine());
                    }
                    stream.Close();
                    sr.Close();
                }

                request.Abort();

                r.ok = true;
                r.msg = "请求接口成功";
                r.data = sb.ToString();
            }
            catch (Exception exception)
            {
                // On failure data repeats the exception message, so callers must test ok before
                // treating data as a response body.
                r.ok = false;
                r.msg = "请求接口信息出错:" + exception.Message;
                r.data = exception.Message;
            }
            finally
            {
                // The using blocks have already closed reqstream and response, and streamReader is
                // never assigned, so this mainly matters when an exception cuts the work short.
                // CloseResource ignores errors from closing twice.
                CloseResource(request, response, reqstream, streamReader);

            }
            return r;
        }

        /// <summary>
        /// 支持https
        /// </summary>
        /// <param name="Url"></param>
        /// <param name="postDataStr"></param>
        /// <param name="Encode"></param>
        /// <returns></returns>
        public static Response HttpGet(string Url, string postDataStr, Encoding Encode, string ContentType)
        {
            Response r = new Response();
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            Stream reqstream = null;
            StreamReader sr = null;
            try
            {
                if (Encode == null)
                {
                    Encode = Encoding.GetEncoding("utf-8"); //默认utf-8
                }

                if (string.IsNullOrEmpty(ContentType))
                {
                    ContentType = "application/x-www-form-urlencoded";
                }
                System.GC.Collect();

                request = (HttpWebRequest)WebRequest.Create(Url + "?" + postDataStr);
                request.Method = "GET";
                // Accept and Content-Type both get the same value, form-urlencoded by default.
                request.Accept = ContentType;
                request.ContentType = ContentType;
                request.KeepAlive = false;
                request.Timeout = 120000;
                // This overload never sets SecurityProtocol, so https calls use whatever protocol
                // the process currently holds.
                System.Net.ServicePointManager.DefaultConnectionLimit = 512;

                StringBuilder sb = new StringBuilder();

                using (response = (HttpWebResponse)request.GetResponse())
                {
                    reqstream = response.GetResponseStream();
                    sr = new StreamReader(reqstream, Encode);
                    //返回结果网页（html）代码
                    while (-1 != sr.Peek())
                    {
                        sb.Append(sr.ReadLine());
                    }
                    reqstream.Close();
                    sr.Close();
                }

                request.Abort();
                r.ok = true;
                r.msg = "请求接口成功";
                r.data = sb.ToString();
            }
            catch (Exception exception)
            {
                r.ok = false;
                r.msg = "请求接口信息出错:" + exception.Message;
                r.data = exception.Message;
            }
            finally
            {
                CloseResource(request, response, reqstream, sr);
            }

            return r;
        }

        /// <summary>
        /// Get方法 支持http和https
        /// </summary>
        /// <param name="url"></param>
        /// <param name="Encode"></param>
        /// <returns></returns>
        public static Response HttpGet(string url, Encoding Encode)
        {
            Response r = new Response();
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            Stream reqstream = null;
            StreamReader sr = null;
            try
            {
                if (Encode == null)
                {
                    Encode = Encoding.GetEncoding("utf-8"); //默认utf-8
                }

                System.GC.Collect();
                // Lowercasing makes the https check case-insensitive; the protocol change applies
                // process-wide.
                if (url.ToLower().StartsWith("https"))
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                }

                request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                request.ContentType = "application/x-www-form-urlencoded";
                request.KeepAlive = false;
                request.Timeout = 120000;
                System.Net.ServicePointManager.DefaultConnectionLimit = 512;
                
                StringBuilder sb = new StringBuilder();

                using (response = (HttpWebResponse)request.GetResponse())
                {
                    reqstream = response.GetResponseStream();
                    sr = new StreamReader(reqstream, Encode);
                    //返回结果网页（html）代码
                    while (-1 != sr.Peek())
                    {
                        sb.Append(sr.ReadLine());
                    }
                    reqstream.Close();
                    sr.Close();
                }

                request.Abort();
                r.ok = true;
                r.msg = "请求接口成功";
                r.data = sb.ToString();
            }
            catch (Exception exception)
            {
                r.ok = false;
                r.msg = "请求接口信息出错:" + exception.Message;
                r.data = exception.Message;
            }
            finally
            {
                CloseResource(request, response, reqstream, sr);

            }
            return r;
        }

        /// <summary>
        /// Each object is closed in its own try, so one failure does not stop the others from
        /// closing, and the outer catch swallows the rest so this never throws.
        /// </summary>
        private static void CloseResource(HttpWebRequest req, HttpWebResponse res, Stream send, StreamReader strResponse)
        {
            try
            {
                if (res != null)
                {
                    try
                    {
                        res.Close();
                    }
                    catch (Exception)
                    {
                    }
                }

                if (send != null)
                {
                    try
                    {
                        send.Close();
                    }
                    catch (Exception)
                    {
                    }
                }

                if (strResponse != null)
                {
                    try
                    {
                        strResponse.Close();
                    }
                    catch (Exception)
                    {
                    }
                }

                if (req != null)
                {
                    try
                    {
                        req.Abort();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// HttpPost installs this as the global certificate callback; it accepts a server
        /// certificate only when SslPolicyErrors reports no chain, name or availability error.
        /// </summary>
        public static bool CheckValidationResult(Object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }
    }
}
