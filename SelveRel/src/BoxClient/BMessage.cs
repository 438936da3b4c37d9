using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using Newtonsoft.Json;
using SelveRel.Interface.Default;
using SelveRel.Utils;

namespace SelveRel.BoxClient
{
    /// <summary>
    /// 消息帧：4 字节长度（小端）+ MessagePackage 的 UTF-8 JSON
    /// </summary>
    public static class BMessage
    {
        private const int MaxFrame = 64 * 1024 * 1024;

        /// <summary>
        /// 把数据值打包成一帧
        /// </summary>
        /// <param name="compress">是否压缩数据</param>
        public static byte[] GetBytes(string clientName, int code, object value, bool compress)
        {
            byte[] data = Encoding.UTF8.GetBytes(value.ToJson());
            MessagePackage package = new MessagePackage()
            {
                ClientName = clientName,
                Code = code,
                Is7z = compress,
                Data = compress ? Compress(data) : data
            };
            byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(package));
            byte[] frame = new byte[body.Length + 4];
            BitConverter.GetBytes(body.Length).CopyTo(frame, 0);
            body.CopyTo(frame, 4);
            return frame;
        }

        /// <summary>
        /// 读取一帧，流结束时返回 null
        /// </summary>
        public static MessagePackage ReadPackage(Stream stream)
        {
            byte[] head = ReadFully(stream, 4);
            if (head == null)
            {
                return null;
            }
            int length = BitConverter.ToInt32(head, 0);
            if (length < 0 || length > MaxFrame)
            {
                throw new InvalidDataException("帧长度错误：" + length);
            }
            byte[] body = ReadFully(stream, length);
            if (body == null)
            {
                return null;
            }
            return JsonConvert.DeserializeObject<MessagePackage>(Encoding.UTF8.GetString(body));
        }

        /// <summary>
        /// 数据的 JSON 文本
        /// </summary>
        public static string GetString(byte[] data, bool is7z)
        {
            if (data == null)
            {
                return null;
            }
            return Encoding.UTF8.GetString(is7z ? Decompress(data) : data);
        }

        /// <summary>
        /// 服务器返回的结果
        /// </summary>
        public static ServiceRetData GetResult(string clientName, byte[] data, bool is7z)
        {
            string json = GetString(data, is7z);
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            return json.FromJsonTo<ServiceRetData>();
        }

        private static byte[] ReadFully(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int offset = 0;
            while (offset < count)
            {
                int read = stream.Read(buffer, offset, count - offset);
                if (read <= 0)
                {
                    return null;
                }
                offset += read;
            }
            return buffer;
        }

        private static byte[] Compress(byte[] data)
        {
            using (MemoryStream output = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(output, CompressionMode.Compress))
                {
                    zip.Write(data, 0, data.Length);
                }
                return output.ToArray();
            }
        }

        private static byte[] Decompress(byte[] data)
        {
            using (GZipStream zip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (MemoryStream output = new MemoryStream())
            {
                zip.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}
