//  通道配置类
public class ChannelConfig
{
    /// <summary>
    /// Length of one rate-limit window in milliseconds, compared against Environment.TickCount by
    /// CodeChannel.
    /// </summary>
    public int _UnitTimeLen = 1000;
    /// <summary>
    /// Most bytes, headers included, that CodeChannel copies out in one window.
    /// </summary>
    public int _UnitTimeLenLimitByte = 8192;

    public ChannelConfig()
    {
        _UnitTimeLen = 1000;
        _UnitTimeLenLimitByte = 8192;
    }

    // 构造 通道配置类
    //  utime：单位时长
    //  utime_limitbyte:单位时长限制字节数
    public ChannelConfig(int utime, int utime_limitbyte)
    {
        _UnitTimeLen = utime;
        _UnitTimeLenLimitByte = utime_limitbyte;
    }
}
