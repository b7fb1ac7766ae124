/// <summary>
/// Has only an empty public constructor and no members.
/// </summary>
public class DialogServcie
{
    public DialogServcie()
    {

    }

}
