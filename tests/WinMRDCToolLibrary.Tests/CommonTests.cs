/*
 * Round-trips text through DesHelper and drives HttpHelper against a LocalServer that each test
 * starts, checking both the Response values and what the server received. The HTTP checks rely on
 * the server answering "got:" plus the request body, so a GET answer is just "got:" while a POST
 * answer carries its form or JSON payload.
 */
using System.Text;
using WinMRDCToolLibrary.Common;
using Xunit;

namespace WinMRDCToolLibrary.Tests
{
    public class CommonTests
    {
        /// <summary>
        /// Sixteen-character key used for both encrypt and decrypt; the round trip only holds when
        /// the same key is passed to both.
        /// </summary>
        private const string key = "0123456789abcdef";

        [Fact]
        public void TextEncryptsAndDecryptsBack()
        {
            string text = "远程桌面 hello";
            string cipher = DesHelper.Encrypt(text, key);
            Assert.NotEqual(text, cipher);
            Response r = DesHelper.Decrypt(cipher, key);
            Assert.True(r.ok);
            Assert.Equal(text, r.msg);

            // Input that is not Base64 must come back as a failed Response with a fixed message
            // rather than as an exception.
            r = DesHelper.Decrypt("not base64!", key);
            Assert.False(r.ok);
            Assert.Equal("The cipher text is not right.", r.msg);
        }

        [Fact]
        public void HttpGetReturnsTheBody()
        {
            using (LocalServer server = new LocalServer())
            {
                Assert.Equal("got:", HttpHelper.singleGet(server.Url, "", "Bearer t0k"));
                Assert.Equal("Bearer t0k", server.Authorization);

                Response r = HttpHelper.HttpGet(server.Url, "a=1&b=2", Encoding.UTF8, "application/json");
                Assert.True(r.ok);
                Assert.Equal("got:", r.data);
                Assert.Equal("?a=1&b=2", server.Query);
            }

            // FreePort hands back a port that nothing is listening on, so this request fails and
            // the error branch of HttpGet is what gets checked.
            Response failed = HttpHelper.HttpGet("http://127.0.0.1:" + LocalServer.FreePort() + "/", null);
            Assert.False(failed.ok);
            Assert.StartsWith("请求接口信息出错:", failed.msg);
        }

        [Fact]
        public void HttpPostDeliversTheBody()
        {
            using (LocalServer server = new LocalServer())
            {
                Response r = HttpHelper.singlePost(server.Url, "a=1&b=2");
                Assert.True(r.ok);
                Assert.Equal("got:a=1&b=2", r.data);

                r = HttpHelper.HttpPost(server.Url, "{\"name\":\"远程\"}", null, "application/json");
                Assert.True(r.ok);
                Assert.Equal("got:{\"name\":\"远程\"}", r.data);
                Assert.Equal("{\"name\":\"远程\"}", server.Body);
            }
        }
    }
}
