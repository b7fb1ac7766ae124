/*
 * Holds the per-connection state for an asynchronous socket server, along with a pool that hands
 * it out. Each UserToken owns one receive and one send SocketAsyncEventArgs, an Encoder that takes
 * outgoing data and a Decoder that yields received data, all built once in initi. UserTokenManager
 * creates every token up front and keeps free indices on a stack. 请求 binds a free token to an
 * accepted socket and records its remote endpoint, and 回收 resets the token, closes its socket and
 * returns the index. recovery and 发完回收 only set flags and delays.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;

public class UserToken
{
    #region 连接部分
    public Socket mySocket;                   //使用SocketAsyncEventArgs类的Socket对象 

    public IPAddress address;                 // Socket远程地址 
    public int port;                          // Socket远程端口 
    public SocketAsyncEventArgs send_EventArgs;     // 异步发送所需对象 
    public SocketAsyncEventArgs receive_EventArgs;  // 异步接收所需对象 
    public Decoder myDecoder;
    
    public int recei_buffer;                       // 接收缓冲区字节数 
    #region Decoder线程不安全需要
    /// <summary>
    /// Nothing in this class takes this lock, so callers that share the Decoder across threads must
    /// hold it themselves.
    /// </summary>
    public object SyncObject = new object();
    #endregion

    public Encoder myEncoder;
    #region Encoder线程不安全需要
    
    //异步socket方法所需缓冲区 
    public byte[] send_buffer;
    public int send_buffer_start_index = 0;//指向send_buffer开始索引
    
    #endregion


    #endregion

    /// <summary>
    /// Set once by the manager. 回收 pushes it back onto the free stack.
    /// </summary>
    public int index;                         // 在对象池中的索引 
    /// <summary>
    /// True while the token sits in the free pool. volatile makes changes visible across threads.
    /// </summary>
    public volatile bool un_alloc;

    public volatile bool is_sending;

    /// <summary>
    /// 记录当前使用者在当前使用周期内操作的数量
    /// </summary>
    public int 行为计数;


    #region 回收部分

    public int 回收延长期 = 300;

    /// <summary>
    /// 是否准备回收
    /// </summary>
    public volatile bool 正在回收;

    public int 回收时间点;//毫秒

    /// <summary>
    /// 发完后是否回收
    /// </summary>
    public volatile bool 发送完后回收;

    public int 发送完后回收延长期;

    #endregion



    /// <summary>
    /// 发送数据
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public bool Send(byte[] data)
    {
        // Refuses data once the token is free or marked for recycling, returning false without
        // touching the encoder.
        if (un_alloc || 正在回收)
            return false;
        // 行为计数 counts Send calls that are in progress. Interlocked keeps it exact when several
        // threads send at once.
        System.Threading.Interlocked.Increment(ref 行为计数);
        
        bool rs = myEncoder.压入(data);

        System.Threading.Interlocked.Decrement(ref 行为计数);
        return rs;
    }

    public List<string> strReceiveData;

  
    public bool Receive(out byte[] 数据)
    {
        return myDecoder.获取(out 数据);
    }

    /// <summary>
    /// 在业务逻辑中设置其不在被用户需求中，将被TcpServer回收
    /// </summary>
    public void recovery(int 回收延长期)
    {
        // Only the first call counts, and later calls keep the first deadline.
        if (正在回收)
            return;
        正在回收 = true;
        // Zero falls back to the field default of 300 ms. For example, TickCount 10000 with
        // recovery(0) gives 10300. Environment.TickCount wraps after about 24.9 days, so the value
        // can be negative.
        回收时间点 = Environment.TickCount + (回收延长期 == 0 ? this.回收延长期 : 回收延长期);
    }

    public void recovery()
    {
        recovery(0);
    }

    /// <summary>
    /// 在业务逻辑中设置其不在被用户需求中，将被TcpServer回收，在发送后做。
    /// </summary>
    public void 发完回收(int 回收延长期)
    {
        if (发送完后回收)
            return;
        // Only the first call sets the delay, as in recovery. Here zero is stored as it is, not
        // replaced by a default.
        发送完后回收 = true;
        this.发送完后回收延长期 = 回收延长期;
    }

    public void 发完回收()
    {
        发完回收(0);
    }



    public void Reset()
    {
        myEncoder.Reset();
        myDecoder.Reset();
        send_buffer_start_index = 0;
        is_sending = false;
        正在回收 = false;
        发送完后回收 = false;

        // Shutdown can throw on a socket that is already disconnected. The exception is ignored so
        // that Close and clearing mySocket still run.
        try
        {
            mySocket.Shutdown(SocketShutdown.Send);
        }
        catch (Exception) { }
        mySocket.Close();
        mySocket = null;
    }

    /// <summary>
    /// 这个方法只是设置消息通道为四个，且最大数据包长度为1000k
    /// 已经足够了
    /// </summary>
    /// <param name="receive_fun"></param>
    /// <param name="send_fun"></param>
    /// <param name="c_config"></param>
    public virtual void initi(EventHandler<SocketAsyncEventArgs> receive_fun, EventHandler<SocketAsyncEventArgs> send_fun, params ChannelConfig[] c_config)
    {
        // Uses a 10000-byte receive buffer and a maximum packet length of 1000.
        initi(receive_fun, send_fun, 10000, 1000, c_config);
    }

    public virtual  void initi(EventHandler<SocketAsyncEventArgs> receive_fun, EventHandler<SocketAsyncEventArgs> send_fun, int recei_buffer, ushort pack_maxlen, params ChannelConfig[] c_config)
    {
        // With no channel config given, four default channels are used.
        if (c_config == null || c_config.Length == 0)
            c_config = new ChannelConfig[] { new ChannelConfig(), new ChannelConfig(), new ChannelConfig(), new ChannelConfig() };

        this.recei_buffer = recei_buffer;
        
        myEncoder = new Encoder(pack_maxlen, c_config);
        myDecoder = new Decoder(pack_maxlen, c_config);


        //初始化数据发送与否看这货了：
        int bufferCount = 0;
        for (int i = 0; i < c_config.Length; i++)
        {
            // The send buffer is the sum of each channel's _UnitTimeLenLimitByte. For example,
            // four channels of 2048 give 8192 bytes.
            bufferCount += c_config[i]._UnitTimeLenLimitByte;
        }
        send_buffer = new byte[bufferCount];


        //构造异步接收对象
        receive_EventArgs = new SocketAsyncEventArgs();
        receive_EventArgs.UserToken = this;
        // Each token gets its own receive array of recei_buffer bytes.
        receive_EventArgs.SetBuffer(new Byte[this.recei_buffer], 0, this.recei_buffer);
        receive_EventArgs.Completed += receive_fun;

        //构造异步发送对象
        send_EventArgs = new SocketAsyncEventArgs();
        send_EventArgs.UserToken = this;
        // The send args point at send_buffer and start with an empty range.
        send_EventArgs.SetBuffer(send_buffer, 0, 0);
        send_EventArgs.Completed += send_fun;


        ed = new EncoderandDecoder(recei_buffer);
    }

    public byte[] SendData;
    public EncoderandDecoder ed;
}


public class UserTokenManager<T> where T : UserToken, new()
{ 
    /// <summary>
    /// 客户令牌容器
    /// </summary>
    public readonly T[] 用户令牌容器;

    /// <summary>
    /// 存放空闲令牌索引的对象池
    /// </summary>
    private Stack<int> _FreeUserTokenManager;



    /// <summary>
    /// 已分配用户会话的会话,key:远程终结点、value:内存指向 to 用户会话索引(即：连线)
    /// </summary>
    public static Dictionary<string, int> _AssignedTIndex;

    private object _SyncObject = new object();

    /// <summary>
    /// Builds and initialises every token here, so buffers for all connections are allocated at
    /// construction.
    /// </summary>
    public UserTokenManager(EventHandler<SocketAsyncEventArgs> 接收完成方法, EventHandler<SocketAsyncEventArgs> 发送完成方法, int 接收缓冲区字节数, int 最大连接数, params ChannelConfig[] 通道配置)
    {
        this.用户令牌容器 = new T[最大连接数];
        // _AssignedTIndex is static, so constructing another manager with the same T replaces the
        // map for every instance.
        UserTokenManager<T>._AssignedTIndex = new Dictionary<string, int>();
        //初始化用户令牌对象池:
        this._FreeUserTokenManager = new Stack<int>();
        for (int i = 0; i < 最大连接数; i++)
        {
            T token;
            token = new T();
            {
                token.index = i;
                token.un_alloc = true;
            }

            // This constructor fixes the maximum packet length at 1000, while the other one takes
            // it as a parameter.
            token.initi(接收完成方法, 发送完成方法, 接收缓冲区字节数,1000, 通道配置);
            this.用户令牌容器[i] = token;
            lock (this._SyncObject)
            {
                // Indices are pushed from 0 upward, so the first request gets the highest index.
                this._FreeUserTokenManager.Push(i);
            }
        }
        
    }



    public UserTokenManager(EventHandler<SocketAsyncEventArgs> 接收完成方法, EventHandler<SocketAsyncEventArgs> 发送完成方法, int 接收缓冲区字节数, int 最大连接数, UInt16 包最大长度, params ChannelConfig[] 通道配置)
    {
        this.用户令牌容器 = new T[最大连接数];
        UserTokenManager<T>._AssignedTIndex = new Dictionary<string, int>();
        //初始化用户令牌对象池:
        this._FreeUserTokenManager = new Stack<int>();
        for (int i = 0; i < 最大连接数; i++)
        {
            T token;
            token = new T(); 
            token.index = i;
            token.un_alloc = true;

            token.initi(接收完成方法, 发送完成方法, 接收缓冲区字节数, 包最大长度, 通道配置);
            this.用户令牌容器[i] = token;
            lock (this._SyncObject)
            {
                this._FreeUserTokenManager.Push(i);
            }
        }

    }
    
    /// <summary>
    /// 请求用户令牌
    /// </summary>
    /// <returns></returns>
    public bool 请求(out T ut, Socket s)
    {
        int ut_index = -1;

        if (this._FreeUserTokenManager != null && this._FreeUserTokenManager.Count != 0)
        {
            lock (this._SyncObject)
            {
                ut_index = this._FreeUserTokenManager.Pop();
            }
            if (ut_index != -1)
            {
                ut = this.用户令牌容器[ut_index];
                ut.mySocket = s;
                ut.un_alloc = false;
                lock (this._SyncObject)
                {
                    // The key is RemoteEndPoint.ToString(), which for IPv4 has the form
                    // address:port. A key that is already present keeps its old index.
                    if (!_AssignedTIndex.ContainsKey(ut.mySocket.RemoteEndPoint.ToString()))
                        _AssignedTIndex.Add(ut.mySocket.RemoteEndPoint.ToString(), ut_index);//将索引存入指向成员中，以更快的找到他。这个用于异步开始Receive或断开
                    else
                    { 
                    }
                }
                return true;
            }
        }
        // When the pool is empty, the method returns false with a null token.
        ut = null;
        return false;
    }

    public void 回收(T ut)
    {
        // un_alloc is set before Reset, so Send refuses new data while the socket is being closed.
        ut.un_alloc = true;
        ut.Reset();

        lock (this._SyncObject)
        {
            _FreeUserTokenManager.Push(ut.index);
            // The key removed here is built from the address and port fields joined with ':'. It
            // matches the key added in 请求 only when those fields hold that same endpoint.
            _AssignedTIndex.Remove(ut.address.ToString() + ":" + ut.port);
        }
    }
}
