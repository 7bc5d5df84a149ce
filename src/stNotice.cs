/// <summary>
/// One event notice of the home screen (R_INFO_MAINHOME's notice list). Titles, descriptions and
/// URLs come in English (EN) and Indonesian (ID). Kind 1 opens the image popup and 2 the URL;
/// ACT 1 marks a notice to show at once; Highlight picks the badge; FUNC is passed to the popup.
/// Wire order is the field order below.
/// </summary>
public class stNotice : ISerializableObject
{
    public int Index;
    public int ACT;
    public int Kind;
    public string TitleEN;
    public string TitleID;
    public string DescEN;
    public string DescID;
    public string URLEN;
    public string URLID;
    public int Highlight;
    public int FUNC;

    public stNotice()
    {
        TitleEN = TitleID = DescEN = DescID = URLEN = URLID = string.Empty;
    }

    public void set(ByteBuffer[] bBuffer)
    {
        Index = PKMAKER.get_Int32(bBuffer);
        ACT = PKMAKER.get_Int32(bBuffer);
        Kind = PKMAKER.get_Int32(bBuffer);
        TitleEN = PKMAKER.get_String(bBuffer);
        TitleID = PKMAKER.get_String(bBuffer);
        DescEN = PKMAKER.get_String(bBuffer);
        DescID = PKMAKER.get_String(bBuffer);
        URLEN = PKMAKER.get_String(bBuffer);
        URLID = PKMAKER.get_String(bBuffer);
        Highlight = PKMAKER.get_Int32(bBuffer);
        FUNC = PKMAKER.get_Int32(bBuffer);
    }

    public void get(ByteBuffer bBuffer)
    {
        PKMAKER.make_Int32(bBuffer, Index);
        PKMAKER.make_Int32(bBuffer, ACT);
        PKMAKER.make_Int32(bBuffer, Kind);
        PKMAKER.make_String(bBuffer, TitleEN);
        PKMAKER.make_String(bBuffer, TitleID);
        PKMAKER.make_String(bBuffer, DescEN);
        PKMAKER.make_String(bBuffer, DescID);
        PKMAKER.make_String(bBuffer, URLEN);
        PKMAKER.make_String(bBuffer, URLID);
        PKMAKER.make_Int32(bBuffer, Highlight);
        PKMAKER.make_Int32(bBuffer, FUNC);
    }
}
