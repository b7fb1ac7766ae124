/*
 * Runs one TCP client connection for a user token. The constructor wires the token's receive and
 * send callbacks and the server endpoint, and Connect opens a socket and starts an asynchronous
 * connect. Once the connect succeeds, connect_Completed posts the first receive and then stays in
 * a 1 ms polling loop: it asks the token's encoder to fill the send buffer, sends it, and carries
 * out delayed recycling. receive_Compleled feeds bytes into the token's decoder, and
 * Send_Compleled clears is_sending so the loop can send again. The token's un_alloc and 正在回收 flags
 * are the shared state that stops the loop and makes late callbacks return early.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

// 客户端
public class Client<T> where T : UserToken, new()
{
    // 远程服务器地址
    private IPEndPoint _IPandPort;
    // 连接的SocketAe
    private SocketAsyncEventArgs _conectArg;

    //  用户token
    private T _ut;

    // 接收到数据
    public System.Action<T> ReceivedDataAction;
    // 断开连接
    public System.Action<T> DisconnectAction;
    // 连接完成
    public System.Action<T> CompletedAction;

    // 构造客户端
    public Client(string strIP, int port, int recBuffer, int maxPackageLen, params ChannelConfig[] ccarr)
    {
        // Callbacks treat the token as inactive while un_alloc is true, which lasts until a
        // connect succeeds.
        _ut = new T();
        _ut.un_alloc = true;
        // 接收参数配置-----------------
        _ut.initi(
            receive_Compleled,
            Send_Compleled,
            recBuffer,
            (ushort)maxPackageLen,
            ccarr
            );
        // !接收参数配置-----------------

        _IPandPort = new IPEndPoint(IPAddress.Parse(strIP), port);
        // The configured endpoint is stored first; connect_Completed overwrites it with the
        // socket's actual remote endpoint.
        _ut.address = _IPandPort.Address;
        _ut.port = _IPandPort.Port;
        // !所有socket初始化完毕
        // 开始连接异步SocketAE
        _conectArg = new SocketAsyncEventArgs();
        // This one event args object is reused by every Connect call.
        _conectArg.Completed += new EventHandler<SocketAsyncEventArgs>(connect_Completed);
    }

    // 连接
    public void Connect()
    {
        // Each call makes a new socket on the token, and NoDelay turns off Nagle batching so small
        // packets go out at once.
        _ut.mySocket = new Socket(_IPandPort.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
        _ut.mySocket.NoDelay = true;
        _conectArg.RemoteEndPoint = _IPandPort;
        // A connect that completes at once raises no Completed event, so its handler runs on a pool
        // thread here (it keeps that thread for the send loop).
        if (!_ut.mySocket.ConnectAsync(_conectArg))
        {
            ThreadPool.QueueUserWorkItem(o => connect_Completed(_ut.mySocket, _conectArg));
        }
    }

    /// <summary>
    /// Delegates to the token. Bytes reach the socket only through the send loop in
    /// connect_Completed, which is the sole SendAsync caller here.
    /// </summary>
    public bool Send(byte[] data)
    {
        return _ut.Send(data);
    }

    public bool Receive(out byte[] buff)
    {
        return _ut.Receive(out buff);
    }

    // socket.connect异步连接完成触发方法
    private void connect_Completed(object sender, SocketAsyncEventArgs e)
    {
        try
        {
            // On failure CompletedAction receives null, and the error is recorded only when a
            // handler is attached. The method then returns without starting the send loop.
            if (e.SocketError != SocketError.Success || e.LastOperation != SocketAsyncOperation.Connect)
            {
                // 只调用一次
                if (CompletedAction != null)
                {
                    CompletedAction(null);
                    ErrorRecord.Record("201208241424 e.SocketError:" + e.LastOperation.ToString());
                }
                return;
            }

            // Marking the token active is what lets the while loop below run and lets the
            // completion callbacks do work.
            _ut.un_alloc = false;
            _ut.address = ((IPEndPoint)_ut.mySocket.RemoteEndPoint).Address;
            _ut.port = ((IPEndPoint)_ut.mySocket.RemoteEndPoint).Port;
            // 只调用一次
            if (CompletedAction != null)
            {
                CompletedAction(_ut);
            }

            // 判断投递异步接收是否会回调方法
            if (!_ut.mySocket.ReceiveAsync(_ut.receive_EventArgs))
            {
                //收到数据
                receive_Compleled(_ut.mySocket, _ut.receive_EventArgs);
            }

            // 准备socket.send异步发送并查询发送结果
            SocketAsyncEventArgs sendArgs = _ut.send_EventArgs;
            // Holds the byte count the encoder wrote into send_buffer in one poll.
            int sendcount = 0;

            // This loop occupies the thread for the whole connection, polling every millisecond
            // until un_alloc turns true. Any exception ends it silently through the outer catch.
            while (!_ut.un_alloc)
            {
                int ntime = System.Environment.TickCount;

                // Recycling is delayed. If 行为计数 is still above zero at the deadline, the deadline
                // moves on by 回收延长期. Otherwise the socket is closed, the token is reset and
                // DisconnectAction is raised, and setting un_alloc ends the loop so this happens
                // once.
                if (_ut.正在回收)
                {
                    if (_ut.回收时间点 <= ntime)
                    {
                        if (_ut.行为计数 > 0)
                        {
                            _ut.回收时间点 = ntime + _ut.回收延长期;
                        }
                        else
                        {
                            _ut.mySocket.Close();
                            _ut.un_alloc = true;
                            _ut.Reset();

                            if (DisconnectAction != null)
                            {
                                // 只调用一次
                                DisconnectAction(_ut);
                            }
                        }
                    }
                }
                else
                {
                    // is_sending is set before SendAsync and cleared by Send_Compleled, so the
                    // loop starts no new send while one is in flight.
                    if (!_ut.is_sending)
                    {
                        sendcount = _ut.myEncoder.Padding(_ut.send_buffer);
                        if (sendcount > 0)
                        {
                            _ut.is_sending = true;
                            // Sends the first sendcount bytes of the buffer already attached to
                            // sendArgs. A send that finishes at once raises no Completed event, so
                            // its handler is called directly.
                            sendArgs.SetBuffer(0, sendcount);
                            if (!_ut.mySocket.SendAsync(sendArgs))
                            {
                                //数据发送完成
                                Send_Compleled(_ut.mySocket, sendArgs);
                            }
                        }

                        // If the token asked to recycle after sending and the encoder reports all
                        // data taken, recycling starts with the extra wait 发送完后回收延长期.
                        if (_ut.发送完后回收 && !_ut.un_alloc && !_ut.正在回收 && !_ut.is_sending && _ut.myEncoder.数据已取完)
                        {
                            _ut.recovery(_ut.发送完后回收延长期);
                        }
                    }
                }

                Thread.Sleep(1);
            }
        }
        catch (Exception)
        {
        }
    }

    private void Send_Compleled(object sender, SocketAsyncEventArgs e)
    {
        try
        {
            // On success is_sending is cleared, unless the token is inactive or recycling. Any
            // send error starts recycling at once.
            if (e.SocketError == SocketError.Success)
            {
                // 无效操作
                if (_ut.un_alloc | _ut.正在回收)
                {
                    return;
                }

                _ut.is_sending = false;
            }
            else
            {
                _ut.recovery();
            }
        }
        catch (Exception)
        {
        }
    }

    //  接收数据完成
    private void receive_Compleled(object sender, SocketAsyncEventArgs e)
    {
        try
        {
        // Zero bytes transferred means the peer closed the connection, and that starts recycling
        // just as a socket error does.
        begin:
            if (e.BytesTransferred > 0 && e.SocketError == SocketError.Success)
            {
                // 无效操作
                if (_ut.un_alloc | _ut.正在回收)
                {
                    return;
                }

                //数据处理【解码、解压、反序列化、事件分发】
                bool hasReply = _ut.ed.impress(e.Buffer, e.Offset, e.BytesTransferred);

                // 数据报完成
                if (hasReply && ReceivedDataAction != null)
                {
                    ReceivedDataAction(_ut);
                }

                // A receive that completes synchronously raises no Completed event, so the same
                // args are processed again by jumping back to begin instead of recursing.
                if (!_ut.mySocket.ReceiveAsync(e))
                {
                    ErrorRecord.Record(" 201301291730 接收操作完成 goto begin");
                    goto begin;
                }
            }
            else
            {
                _ut.recovery();
            }
        }
        catch (Exception)
        {
        }
    }

    // 发送完 就 回收
    // wait_time:如果在发送完数据后-超时时间内-还有发送和接收，则变为非回收状态
    private void Disconnect(bool wait_data, int wait_time)
    {
        // With wait_data the token recycles only after its queued data is sent. Otherwise recovery
        // starts the timed recycle directly.
        if (wait_data)
        {
            _ut.发完回收(wait_time);
        }
        else
        {
            _ut.recovery(wait_time);
        }
    }

    /// <summary>
    /// Recycles after pending data is sent, with no extra wait.
    /// </summary>
    public void Disconnect()
    {
        Disconnect(true, 0);
    }
}
