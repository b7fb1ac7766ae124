using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Wire form of the messages. Encode_new hands a request frame to CodeChannel's packing;
/// impress feeds received bytes to a Decoder and turns each whole message into a reply
/// frame [short code][short 0][int length][UTF-8 JSON], taken out with 获取.
/// </summary>
public class EncoderandDecoder
{
    /// <summary>
    /// 包最大长度：sender (Client/UserTokenManager → Encoder) and receiver (Decoder) must agree on it.
    /// </summary>
    public const ushort MaxPacketLength = 1024;

    private Decoder _decoder;
    private Queue<KeyValuePair<short, string>> _回复队列 = new Queue<KeyValuePair<short, string>>();
    private object _SyncRoot = new object();

    // The Decoder works on each read as it comes, so the receive buffer size needs no copy here.
    public EncoderandDecoder(int receiveBufferSize)
    {
        _decoder = new Decoder(MaxPacketLength);
    }

    /// <summary>
    /// CodeChannel puts its own 5- or 9-byte headers on every packet, so a request frame goes to
    /// it as it is. bodyLength is not needed: the frame carries it.
    /// </summary>
    public static byte[] Encode_new(byte[] frame, int bodyLength)
    {
        return frame;
    }

    /// <summary>
    /// Feeds count bytes from buf[offset] to the Decoder and queues every whole reply. Returns
    /// true while at least one reply is waiting to be taken.
    /// </summary>
    public bool impress(byte[] buf, int offset, int count)
    {
        // Decoder.压入's third argument is an end index, not a length.
        _decoder.压入(buf, offset, offset + count);

        byte[] 数据;
        while (_decoder.获取(out 数据))
        {
            if (数据.Length < 8)
            {
                ErrorRecord.Record("201409011200 回复太短: " + 数据.Length);
                continue;
            }
            short code = BitConverter.ToInt16(数据, 0);
            int length = BitConverter.ToInt32(数据, 4);
            if (length < 0 || length > 数据.Length - 8)
            {
                length = 数据.Length - 8;
            }
            string json = Encoding.UTF8.GetString(数据, 8, length);
            lock (_SyncRoot)
            {
                _回复队列.Enqueue(new KeyValuePair<short, string>(code, json));
            }
        }
        lock (_SyncRoot)
        {
            return _回复队列.Count > 0;
        }
    }

    // 获取 一个完整的回复
    public bool 获取(out short code, out string json)
    {
        lock (_SyncRoot)
        {
            if (_回复队列.Count == 0)
            {
                code = 0;
                json = null;
                return false;
            }
            KeyValuePair<short, string> 回复 = _回复队列.Dequeue();
            code = 回复.Key;
            json = 回复.Value;
            return true;
        }
    }
}
