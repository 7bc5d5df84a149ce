/*
 * Plain data holders: a friend entry from the friend lists, and the login info filled by either
 * login path.
 */
using UnityEngine;

public class FaceBookFriend 
{
    public string Id;
    public string Name;
    public string pictureUrl;
    public Texture m_texPortrait;
}

public class FaceBookLoginInfo 
{
    public long id;
    public string name;
    public byte gender;
    public string email;
    public string access_token;
}
