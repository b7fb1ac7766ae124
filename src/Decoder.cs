/*
 * Rebuilds messages from a byte stream of packets framed in CodeChannel's layout. 压入 may receive
 * any slice of the stream. A packet is gathered in _拼小包容器 across calls, header first and then
 * payload, and each finished packet is routed by its channel byte. Whole messages are queued at
 * once. Split messages grow in that channel's 通道拼大包容器 until they reach the total given by the
 * first packet. Finished messages wait in _RestoreDataContainer until 获取 dequeues them, and each
 * enqueue and dequeue takes the lock.
 */
using System;
using System.Collections.Generic;

// 解码器
public class Decoder
{
    private ChannelConfig[] _ChannelConfigArr;
    private int _接收通道个数;
    private ushort _包最大长度;
    private int _包数据最大长度;
    private int _首包数据最大长度;
    private byte[] _拼小包容器;
    private int _待拼小包头长;
    private int _待拼小包数据长;
    private int _拼小包容器当前索引;
    private 通道拼大包容器[] _拼大包容器组;
    private Queue<byte[]> _RestoreDataContainer = new Queue<byte[]>();
    
    private object _SyncRoot = new object();
    // 接收通道 的 ConfigArr
    public Decoder(params ChannelConfig[] 通道配置)
    {
        // With no configs, four default channels are created. Only the number of configs is used
        // by the decoder.
        if (通道配置 == null || 通道配置.Length == 0)
        {
            _ChannelConfigArr = new ChannelConfig[]{new ChannelConfig(),new ChannelConfig(),new ChannelConfig(),new ChannelConfig()};
        }
        else
        {
            _ChannelConfigArr = 通道配置;
        }

        _接收通道个数 = _ChannelConfigArr.Length;
        // This overload takes the sender's maximum packet length.
        _包最大长度 = EncoderandDecoder.MaxPacketLength;
        // These limits mirror CodeChannel's 5- and 9-byte headers and are used to reject payload
        // lengths larger than a packet of this size can carry.
        _包数据最大长度 = _包最大长度 - 5;
        _首包数据最大长度 = _包最大长度 - 9;

        _拼小包容器 = new byte[_包最大长度];

        _拼大包容器组 = new 通道拼大包容器[_接收通道个数];
        for (int i = 0; i < _接收通道个数; i++)
        {
            _拼大包容器组[i] = new 通道拼大包容器();
        }
    }

    // 接收通道 的 ConfigArr
    public Decoder(ushort 包最大长度, params ChannelConfig[] 通道配置)
    {
        if (通道配置 == null || 通道配置.Length == 0)
        {
            _ChannelConfigArr = new ChannelConfig[] { new ChannelConfig(), new ChannelConfig(), new ChannelConfig(), new ChannelConfig() };
        }
        else
        {
            _ChannelConfigArr = 通道配置;
        }

        _接收通道个数 = _ChannelConfigArr.Length;
        _包最大长度 = 包最大长度;
        _包数据最大长度 = _包最大长度 - 5;
        _首包数据最大长度 = _包最大长度 - 9;

        _拼小包容器 = new byte[_包最大长度];

        // Each channel has its own reassembly slot, so split messages on different channels may
        // interleave.
        _拼大包容器组 = new 通道拼大包容器[_接收通道个数];
        for (int i = 0; i < _接收通道个数; i++)
        {
            _拼大包容器组[i] = new 通道拼大包容器();
        }
    }

    // 重置
    public void Reset()
    {
        // Replacing the queue drops messages not yet fetched, and partial packets and partial
        // messages are discarded as well.
        _RestoreDataContainer = new Queue<byte[]>();

        _待拼小包头长 = 0;
        _待拼小包数据长 = 0;
        _拼小包容器当前索引 = 0;

        for (int i = 0; i < _接收通道个数; i++)
        {
            通道拼大包容器 大包 = _拼大包容器组[i];
            大包.待拼大包长 = 0;
            大包.拼大包容器 = null;
            大包.拼大包容器当前索引 = 0;
        }
    }

    // 获取 还原后的数据
    public bool 获取(out byte[] 数据)
    {
        // Returns false with null when nothing is queued; otherwise hands out messages in
        // completion order.
        if (_RestoreDataContainer == null || _RestoreDataContainer.Count == 0)
        {
            数据 = null;
            return false;
        }

        lock (_SyncRoot)
        {
            数据 = _RestoreDataContainer.Dequeue();
        }
        return true;
    }

    //  解码 压入 数据并进行解码
    public bool 压入(byte[] buff)
    {
        // A length of 0 tells the other overload to use the whole array.
        return 压入(buff, 0, 0);
    }

    //  解码 压入 数据并进行解码
    public bool 压入(byte[] buff, int buff偏移量, int buff长度)
    {
        try
        {
            bool bl = false;
            int juli;

            // buff长度 is compared against the advancing buff偏移量, so it acts as the end position in
            // buff rather than as a count from the offset.
            if (buff长度 == 0) // 没有传入数据长度
            {
                buff长度 = buff.Length;
            }

            // 填充小包容器 包头信息
        begin:
            if (_拼小包容器当前索引 == 0)
            {
                // A new packet begins with its header-length byte, and the rest of the header is
                // still expected. The call returns if the slice ends here.
                byte 包头长度 = buff[buff偏移量++];
                _拼小包容器[0] = 包头长度;
                _待拼小包头长 = 包头长度 - 1;
                _拼小包容器当前索引 = 1;
                if (buff偏移量 == buff长度)
                {
                    // 后面没有数据了
                    return bl;
                }
            }

            // Header bytes that span calls are copied piecewise. _待拼小包头长 and _拼小包容器当前索引 let the
            // next call resume where this one stopped.
            if (_待拼小包头长 > 0)
            {
                juli = buff长度 - buff偏移量;
                if (juli < _待拼小包头长)
                {
                    Array.Copy(buff, buff偏移量, _拼小包容器, _拼小包容器当前索引, juli);
                    _拼小包容器当前索引 += juli;
                    _待拼小包头长 -= juli;
                    return bl;
                }

                Array.Copy(buff, buff偏移量, _拼小包容器, _拼小包容器当前索引, _待拼小包头长);
                _拼小包容器当前索引 += _待拼小包头长;
                buff偏移量 += _待拼小包头长;
                _待拼小包头长 = 0;

                // The payload length is checked once the header is complete. Unknown packet types
                // pass this check and are rejected in the switch below.
                int 小包数据长 = _拼小包容器[3] | (_拼小包容器[4] << 8);
                byte 包类型 =  _拼小包容器[0];
                if (((包类型 == 5) && (小包数据长 > _包数据最大长度)) || ((包类型 == 9) && (小包数据长 > _首包数据最大长度)))
                {
                    ErrorRecord.Record("错误的包数据长度");
                    return false;
                }
                _待拼小包数据长 = 小包数据长;
            }

            // The payload is placed right after the header in _拼小包容器, which is why the
            // header-length byte doubles as the payload offset below.
            if (_待拼小包数据长 > 0)
            {
                juli = buff长度 - buff偏移量;
                if (juli < _待拼小包数据长)
                {
                    Array.Copy(buff, buff偏移量, _拼小包容器, _拼小包容器当前索引, juli);
                    _拼小包容器当前索引 += juli;
                    _待拼小包数据长 -= juli;
                    return bl;
                }

                Array.Copy(buff, buff偏移量, _拼小包容器, _拼小包容器当前索引, _待拼小包数据长);
                _拼小包容器当前索引 += _待拼小包数据长;
                buff偏移量 += _待拼小包数据长;
                _待拼小包数据长 = 0;
            }

            // Zeroing the index frees the small container for the next packet before this one is
            // dispatched.
            _拼小包容器当前索引 = 0;

            // 取出 拼小包容器 值
            byte 包type = _拼小包容器[0];
            byte 包头偏移量 = 包type;
            byte 通道号 = _拼小包容器[1];
            byte 包编号 = _拼小包容器[2];

            // Channel numbers index _拼大包容器组, so a number outside the configured count is rejected.
            if (通道号 >= _接收通道个数)
            {
                ErrorRecord.Record("不存在的接收通道号: " + 通道号 + ", 当前接收通道数: " + _接收通道个数);
                return false;
            }

            通道拼大包容器 大包 = _拼大包容器组[通道号];

            // 取出 拼小包容器 值
            int 待拼小包数据长 = _拼小包容器[3] | (_拼小包容器[4] << 8);

            switch (包type)
            {
                case 5: // 不是首包
                    // A type-5 packet continues the channel's split message when one is pending;
                    // otherwise it is a whole message on its own.
                    if (大包.待拼大包长 > 0)
                    {
                        if (待拼小包数据长 > 大包.待拼大包长)
                        {
                            ErrorRecord.Record("错误的包数据长度");
                            return false;
                        }
                        // The check above keeps each piece within what is still expected, and 扩容
                        // never grows the array past the message total.
                        扩容(大包, 大包.拼大包容器当前索引 + 待拼小包数据长);
                        Array.Copy(_拼小包容器, 包头偏移量, 大包.拼大包容器, 大包.拼大包容器当前索引, 待拼小包数据长);
                        大包.拼大包容器当前索引 += 待拼小包数据长;
                        大包.待拼大包长 -= 待拼小包数据长;
                        // When nothing more is expected, the container array itself is queued as
                        // the finished message.
                        if (大包.待拼大包长 == 0)
                        {
                            lock (_SyncRoot)
                            {
                                _RestoreDataContainer.Enqueue(大包.拼大包容器);
                            }
                            bl = true;//有数据可以用了
                            大包.拼大包容器 = null;
                        }
                    }
                    else
                    {
                        // A whole message is copied into a new array of exactly its payload
                        // length.
                        byte[] dd = new byte[待拼小包数据长];
                        Array.Copy(_拼小包容器, 5, dd, 0, 待拼小包数据长);
                        lock (_SyncRoot)
                        {
                            _RestoreDataContainer.Enqueue(dd);
                        }
                        bl = true;//有数据可以用了
                    }
                    break;
                case 9: // 首包
                    if (大包.待拼大包长 > 0)
                    {
                        ErrorRecord.Record("上个大包还未拼接完，又出现首包");
                        return false;
                    }
                    // The total is a little-endian 32-bit value. A total smaller than this first
                    // piece is rejected.
                    int 大包总长 = _拼小包容器[5] | (_拼小包容器[6] << 8) | (_拼小包容器[7] << 16) | (_拼小包容器[8] << 24);
                    if (大包总长 < 待拼小包数据长)
                    {
                        ErrorRecord.Record("错误的大包长度");
                        return false;
                    }
                    大包.待拼大包长 = 大包总长;
                    // The container starts at the size of the first piece and grows through 扩容,
                    // rather than allocating the full total up front.
                    大包.拼大包容器 = new byte[待拼小包数据长];
                    大包.拼大包容器当前索引 = 0;
                    Array.Copy(_拼小包容器, 包头偏移量, 大包.拼大包容器, 大包.拼大包容器当前索引, 待拼小包数据长);
                    大包.拼大包容器当前索引 += 待拼小包数据长;
                    大包.待拼大包长 -= 待拼小包数据长;
                    break;

                default: //!=5 && !=9
                    ErrorRecord.Record("未知的包类型："+包type);
                    return false;
            }
            // One slice may hold several packets, so parsing repeats until the slice is used up.
            if (buff偏移量 < buff长度)
            {
                goto begin;
            }
            return bl;
        }
        catch (Exception ex)
        {
            // Exceptions are logged and reported as false. Messages queued earlier in this call
            // stay available to 获取.
            ErrorRecord.Record(ex, " 201210161106 ");
        }
        return false;
    }

    // 按已收到的数据扩大拼大包容器，最多扩到大包总长
    private static void 扩容(通道拼大包容器 大包, int 需要长度)
    {
        if (大包.拼大包容器.Length >= 需要长度)
        {
            return;
        }
        // The cap is the message total (index plus bytes still expected), so the finished array is
        // exactly the message length. Example with total 3000 and a first piece of 1015: a
        // 1019-byte piece needs 2034, and min(2030, 3000) is raised to 2034. The last 966 bytes
        // then need 3000, and min(4068, 3000) gives 3000.
        int 上限 = 大包.拼大包容器当前索引 + 大包.待拼大包长;
        int 新长度 = (int)Math.Min((long)大包.拼大包容器.Length * 2, 上限);
        if (新长度 < 需要长度)
        {
            新长度 = 需要长度;
        }
        Array.Resize(ref 大包.拼大包容器, 新长度);
    }
}
