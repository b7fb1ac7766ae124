/*
 * Splits queued byte messages for one channel into framed packets and copies them into a caller's
 * send buffer, under a byte limit per time window. 压入 queues whole messages from any thread. 填充
 * repeatedly calls 打包 to build the next packet in 包容器 and copies it out while the window budget
 * allows. A message that fits 包最大长度 minus 5 goes out as one packet. A longer message is split into
 * a first packet with a 9-byte header that carries the total length, followed by continuation
 * packets with 5-byte headers. 剩余数据长 tracks payload bytes that are queued but not yet copied out.
 */
using System;
using System.Collections.Generic;

//  通道之编码器
public class CodeChannel
{
    private ushort _包最大长度;
    private int _单位时长;
    private int _单位时长限发字节数;
    private ushort _包数据最大长度;
    private ushort _首包数据长度;    
    private byte _通道号;
    /// <summary>
    /// Start tick of the current rate window; unit_time_sended_data counts the bytes copied out
    /// within it.
    /// </summary>
    private int _lasttick_time;
    private int unit_time_sended_data;
    //-----当前待打包数据信息--------------
    private byte[] _current_data;
    private int _当前数据长度;
    private int _当前数据偏移;
    private ushort _当前数据填充长度;
    //  剩余数据总长度
    private int _剩余数据总长度;
    //--------包容器------------  
    private byte[] _包容器; 
    private ushort _包长度;  
    private ushort _包数据长度;
    private byte _包编号; //0-255
    //------
    private bool _包未填充到发送缓冲区;//有时会到时间点，但是包放不下，包未填充到发送缓冲区。
    //---------------------------

    private object _SyncRoot = new object();
    //  待发数据队列
    private Queue<byte[]> _DataQueue = new Queue<byte[]>();

    //  构造通道编码器
    public CodeChannel(ushort 包最大长度, ChannelConfig 通道配置,byte 通道号)
    {
        _包最大长度 = 包最大长度;
        _单位时长 = 通道配置._UnitTimeLen;
        _单位时长限发字节数 = 通道配置._UnitTimeLenLimitByte;
        // Headers take 5 bytes for a whole or continuation packet and 9 for the first packet of a
        // split message. With 包最大长度 1024 that leaves 1019 and 1015 payload bytes.
        _包数据最大长度 = (ushort)(_包最大长度 - 5);
        _首包数据长度 = (ushort)(_包最大长度 - 9);
        _包容器 = new byte[_包最大长度];
        _通道号 = 通道号;
    }

    // 重置
    public void 重置()
    {
        _lasttick_time = 0;
        unit_time_sended_data = 0;
        // Replacing the queue drops every message not yet packed.
        _DataQueue = new Queue<byte[]>();

        _current_data = null;
        _当前数据长度 = 0;
        _当前数据偏移 = 0;
        _当前数据填充长度 = 0;
        _剩余数据总长度 = 0;

        _包长度 = 0;
        _包数据长度 = 0;
        _包编号 = 0;
        _包未填充到发送缓冲区 = false;
    }

    //  压入数据
    public void 压入(byte[] 数据)
    {
        lock (_SyncRoot)
        {
            _DataQueue.Enqueue(数据);
        }
        // The total is updated outside the lock, but with Interlocked so it stays consistent with
        // the atomic subtraction in 填充.
        System.Threading.Interlocked.Add(ref _剩余数据总长度, 数据.Length);
    }

    #region "填充"

    //  填充
    public bool 填充(byte[] 发送缓冲区, ref int 起始索引)
    {
        bool bl = false; // 是否填充
    begin:
        if (!_包未填充到发送缓冲区)
        {
            _包未填充到发送缓冲区 = 打包();
        }

        // A built packet is kept across calls until the window has room, so it is never rebuilt or
        // lost. For example, with limit 8192 and 1024-byte packets, eight copies fit and the ninth
        // (9216 > 8192) waits for the next window.
        if (_包未填充到发送缓冲区 && unit_time_sended_data + _包长度 <= _单位时长限发字节数)
        {
            // 填充包容器数据到发送缓冲区
            Array.Copy(_包容器, 0, 发送缓冲区, 起始索引, _包长度);
            起始索引 += _包长度;

            unit_time_sended_data += _包长度;

            // Only payload bytes are subtracted, so 没有剩余数据 becomes true once every queued byte has
            // been copied out.
            System.Threading.Interlocked.Add(ref _剩余数据总长度, -_包数据长度);

            _包未填充到发送缓冲区 = false;
            bl = true; // 填充了数据

            goto begin;
        }
        else
        {
            //  是否到时间点 TickCount (毫秒级)
            int ntick = System.Environment.TickCount;
            // Masking clears the sign bit so the tick stays non-negative after TickCount wraps.
            // The window resets only in a call that could copy nothing more.
            ntick = System.Environment.TickCount & Int32.MaxValue;
            if (ntick > _lasttick_time + _单位时长)
            {
                _lasttick_time = ntick;
                unit_time_sended_data = 0;
            }
        }
        return bl;
    }

    // 打包
    private bool 打包()
    {
        // Returns true when 包容器 holds a new packet. A partly sent long message in _current_data is
        // continued before the queue is touched.
        if (_current_data == null)
        {
            if (_DataQueue == null || _DataQueue.Count == 0)
            {
                return false;
            }

            lock (_SyncRoot)
            {
                _current_data = _DataQueue.Dequeue();
            }

            if (_current_data == null)
            {
                return false;
            }

            _当前数据长度 = _current_data.Length;

            // A message that fits goes out in a single packet with a 5-byte header.
            if (_当前数据长度 <= _包数据最大长度)
            {
                // 数据长度 小于 包容量 
                // 设置 当前数据载入-相关属性
                _当前数据偏移 = 0;
                _当前数据填充长度 = (ushort)_当前数据长度;
                _包长度 = (ushort)(_当前数据长度 + 5);
                _包数据长度 = (ushort)(_当前数据长度);

                // 设置 包容器
                _包容器[0] = 5;
                _包容器[1] = _通道号;
                _包容器[2] = _包编号++;
                _包容器[3] = (byte)_当前数据填充长度;
                _包容器[4] = (byte)(_当前数据填充长度 >> 8);
                Array.Copy(_current_data, 0, _包容器, 5, _当前数据长度);

                _current_data = null;
                return true;
            }
            else
            {   // 拆封数据
                #region 拆封数据
                // 设置 当前数据载入-相关属性
                _当前数据偏移 = 0;
                _当前数据填充长度 = _首包数据长度;
                _包长度 = _包最大长度;
                _包数据长度 = _首包数据长度;

                _包容器[0] = 9;
                _包容器[1] = _通道号;
                _包容器[2] = _包编号++;
                _包容器[3] = (byte)_当前数据填充长度;
                _包容器[4] = (byte)(_当前数据填充长度 >> 8);
                _包容器[5] = (byte)_当前数据长度;
                _包容器[6] = (byte)(_当前数据长度 >> 8);
                _包容器[7] = (byte)(_当前数据长度 >> 16);
                _包容器[8] = (byte)(_当前数据长度 >> 24);

                // 设置 包容器
                Array.Copy(_current_data, _当前数据偏移, _包容器, 9, _当前数据填充长度);

                // Example with 包最大长度 1024 and a 3000-byte message: the first packet carries 1015
                // bytes and the next 1019, which makes 2034 and leaves 966 for the last.
                _当前数据偏移 += _当前数据填充长度;

                int nn = _当前数据长度 - _当前数据偏移;
                if (nn < _包数据最大长度)
                {
                    // _当前数据填充长度 now holds the payload size of the next continuation packet, at
                    // most 包数据最大长度.
                    _当前数据填充长度 = (ushort)nn;
                }
                else
                {
                    _当前数据填充长度 = _包数据最大长度;
                }
                return true;
                #endregion
            }
        }
        else
        { // _当前数据 不为空
            // 设置 _包容器
            _包容器[0] = 5;
            _包容器[1] = _通道号;
            _包容器[2] = _包编号++;
            _包容器[3] = (byte)_当前数据填充长度;
            _包容器[4] = (byte)(_当前数据填充长度 >> 8);
            Array.Copy(_current_data, _当前数据偏移, _包容器, 5, _当前数据填充长度);

            _包长度 = (ushort)(_当前数据填充长度 + 5);
            _包数据长度 = _当前数据填充长度;

            _当前数据偏移 += _当前数据填充长度;
            if (_当前数据偏移 == _当前数据长度)
            {
                // Clearing _current_data makes the next call take a new message from the queue.
                _current_data = null;
                return true;
            }

            int juli = _当前数据长度 - _当前数据偏移;
            if (juli < _当前数据填充长度)
            {
                _当前数据填充长度 =(ushort) juli;
            }
            return true;
        }
    }
    #endregion
    // 剩余长	
    public int 剩余数据长
    {
        get
        {
            return _剩余数据总长度;
        }
    }

    // 没有剩余数据
    public bool 没有剩余数据
    {
        get
        {
            return _剩余数据总长度 == 0;
        }
    }
}
