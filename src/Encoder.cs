// 编码器：Decoder 的对应方。每个通道一个 CodeChannel，数据都压入通道 0。
public class Encoder
{
    private CodeChannel[] _通道组;

    // 发送通道 的 ConfigArr；为空时与 Decoder 一样用四个默认通道
    public Encoder(ushort 包最大长度, params ChannelConfig[] 通道配置)
    {
        if (通道配置 == null || 通道配置.Length == 0)
        {
            通道配置 = new ChannelConfig[] { new ChannelConfig(), new ChannelConfig(), new ChannelConfig(), new ChannelConfig() };
        }

        _通道组 = new CodeChannel[通道配置.Length];
        for (int i = 0; i < 通道配置.Length; i++)
        {
            _通道组[i] = new CodeChannel(包最大长度, 通道配置[i], (byte)i);
        }
    }

    // 压入 待发数据（通道 0）
    public bool 压入(byte[] 数据)
    {
        _通道组[0].压入(数据);
        return true;
    }

    /// <summary>
    /// Fills the send buffer channel by channel, each within its own rate limit, and returns the
    /// byte count. The buffer is the sum of all limits (UserToken.initi), so it cannot overflow.
    /// </summary>
    public int Padding(byte[] 发送缓冲区)
    {
        int 索引 = 0;
        for (int i = 0; i < _通道组.Length; i++)
        {
            _通道组[i].填充(发送缓冲区, ref 索引);
        }
        return 索引;
    }

    // 所有通道都没有剩余数据
    public bool 数据已取完
    {
        get
        {
            for (int i = 0; i < _通道组.Length; i++)
            {
                if (!_通道组[i].没有剩余数据)
                {
                    return false;
                }
            }
            return true;
        }
    }

    // 重置
    public void Reset()
    {
        for (int i = 0; i < _通道组.Length; i++)
        {
            _通道组[i].重置();
        }
    }
}
