//  通道拼大包容器
public class 通道拼大包容器
{
    public byte[] 拼大包容器;
    /// <summary>
    /// Bytes still expected; above zero means a split message is in progress on that channel.
    /// </summary>
    public int 待拼大包长;
    public int 拼大包容器当前索引;
}
