/*
 * Loads a feed into the given XmlDocument, first directly. Only if that attempt fails as XML, it
 * fetches the raw bytes again from a local file or a web request. It then loads them directly, or
 * first decompresses them when they begin with the gzip signature.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Xml;

namespace RssNews
{
    /// <summary>
    /// 共通処理
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// フィード（XMLまたはgzip圧縮したXML）をXmlDocumentへ読み込む
        /// </summary>
        /// <param name="xmldoc">読み込み先（設定済みのXmlResolverを使う）</param>
        /// <param name="uri">フィードのURLまたはファイルパス</param>
        /// <returns>読み込んだXmlDocument</returns>
        public static XmlDocument XmlOrGZipLoad(XmlDocument xmldoc, string uri)
        {
            try
            {
                // Network, file and other non-XML exceptions from this first attempt are not
                // caught and pass to the caller.
                xmldoc.Load(uri);
                return xmldoc;
            }
            catch (XmlException)
            {
                // XMLとして読めないときはgzip圧縮を疑う
            }

            MemoryStream data = new MemoryStream();
            if (File.Exists(uri))
            {
                using (Stream fs = File.OpenRead(uri)) fs.CopyTo(data);
            }
            else
            {
                WebRequest request = WebRequest.Create(uri);
                if (request is HttpWebRequest httpRequest)
                {
                    // This handles transport compression declared by the server; a body that is
                    // itself a gzip file is handled by the signature check below.
                    httpRequest.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                }
                using (WebResponse response = request.GetResponse())
                using (Stream rs = response.GetResponseStream()) rs.CopyTo(data);
            }
            // CopyTo leaves the stream at its end, so it is rewound before loading; GetBuffer
            // works because the MemoryStream came from the default constructor.
            data.Position = 0;
            if (data.Length >= 2 && data.GetBuffer()[0] == 0x1f && data.GetBuffer()[1] == 0x8b)
            {
                // gzipのマジックナンバーがあれば展開して読み込む
                xmldoc.Load(new GZipStream(data, CompressionMode.Decompress));
            }
            else
            {
                xmldoc.Load(data);
            }
            return xmldoc;
        }
    }
}
