/*
 * Carries a result through the library: an ok flag, a message, a code and data, with ext and more
 * for extra values. The argument types decide which constructor runs. Response(true, "text") binds
 * the string overload and puts the text in msg, while a non-string second argument goes to data.
 * Properties a constructor does not set keep their initializer value, "" for data, ext and more,
 * except that the parameterless constructor sets data to null.
 */
using System;

namespace WinMRDCToolLibrary
{
    public class Response
    {
        public bool abort { get; set; }
        public Response()
        {
            ok = false;
            msg = "";
            code = "";
            data = null;
        }

        public Response(bool _ok,string _msg)
        {
            ok = _ok;
            msg = _msg;
            
        }

        public Response(bool _ok,object _data)
        {
            ok = _ok;
            data = _data;
            msg = "";
            
        }

        public Response(bool _ok, object _data,string _msg="")
        {
            ok = _ok;
            msg = _msg;
            data=_data;
        }

        public Response(bool _ok, object _data,object _ext)
        {
            this.ok = _ok;
            this.data = _data;
            this.ext = _ext;
        }

        public Response(bool _ok, string _msg, string _code, object _data)
        {
            ok = _ok;
            msg = _msg;
            code = _code;
            data = _data;
        }

        public Response(bool _ok, string _msg, string _code)
        {
            ok = _ok;
            msg = _msg;
            code = _code;
            
        }

        public bool ok { get; set; } = false;
        public string msg { get; set; } = "";
        public string code { get; set; } = "";
        public Object data { get; set; } = "";
        public Object ext { get; set; } = "";
        public Object more { get; set; } = "";
        public override string ToString()
        {
            // Null members print as empty, so new Response() gives "ok=False;msg=;code=;data=".
            return string.Format("ok={0};msg={1};code={2};data={3}", ok,msg==null?"":msg,code==null?"":code, data==null?"":data);
        }

        
    }
}
