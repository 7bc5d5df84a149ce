/*
 * Downloads a set of JSON data tables from a server, caches them as files on the device, and loads
 * them into lookup dictionaries. LoadingJson clears all state and starts LoadPath, which fetches a
 * base URL. CheckJsonMD5 then walks LoadJsonFile and compares each remote .md5 text with the saved
 * copy, calling LoadJson to download a file again only when its checksum differs or none is saved.
 * Once all eleven names pass, LoadingJsonFile parses the cached files one after another into the
 * json_ dictionaries and sets gPTBuffer.bAssetLoading. Each network step retries after one second
 * on error, and json_data_txt is shared scratch text that each step overwrites.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using Newtonsoft.Json;
using System.Collections.Generic;
using Candy;
using CS;

public class AssetBundleManager : MonoBehaviour {
	//싱글톤
	private static AssetBundleManager instance = null;
	/// <summary>
	/// Created lazily on first access: a new GameObject gets this component and is kept across
	/// scene loads, so every caller shares one set of dictionaries.
	/// </summary>
	public static AssetBundleManager Instance
	{
		get
		{
			if(instance == null)
			{
                GameObject _obj = new GameObject("_AssetBundleManager");	
				_obj.isStatic = true;
				instance = _obj.AddComponent<AssetBundleManager>();
				DontDestroyOnLoad(_obj);
			}
			return instance;
		}
	}

    // Use this for initialization
    void Start () {
    }

    /// <summary>
    /// Resets the base URL, the scratch text and every table, so a repeated LoadingJson starts from
    /// empty dictionaries; otherwise the ContainsKey checks would keep entries from the earlier run
    /// over new values.
    /// </summary>
    void initialize()
    {
        downLoadPath = string.Empty;
        json_data_txt = string.Empty;
        json_language.Clear();
        json_activecon.Clear();
        json_clientText.Clear();
        json_itemkind.Clear();
        json_pg.Clear();
        json_shop.Clear();
        json_monetary.Clear();
        json_roomname.Clear();
        json_emoticon.Clear();
        json_inviteReward.Clear();
        json_Basic.Clear();
    }


    public void LoadingJson()
    {
        initialize();
        // Returns at once; the tables are ready only when LoadingJsonFile later sets
        // gPTBuffer.bAssetLoading to true.
        StartCoroutine("LoadPath");
    }

    public IEnumerator LoadPath()
    {
        string strUrl = string.Empty;
        // Live package builds ask the live lookup script for the base URL; every other package
        // type uses the test script.
        if (gPTBuffer.GAME_PACKAGE_TYPE == gPTBuffer.GAME_PACKAGE.CRAZY_LIVE)
        {
            strUrl = download_json_url_live;
        }
        else
        {
            strUrl = download_json_url_test;
        }

        var temp = new WWW(strUrl);

        yield return temp;
        if (temp.error == null)
        {
            // The response body is used as the base URL, and file names are appended to it
            // directly, so it must already end with any separator they need.
            downLoadPath = temp.text;
            StartCoroutine(CheckJsonMD5(downLoadPath));
        }
        else
        {
            // On failure, wait one second and start a fresh LoadPath; this instance then ends, so
            // only one attempt runs at a time.
            yield return new WaitForSeconds(1.0f);
            StartCoroutine("LoadPath");
        }
    }

    public IEnumerator CheckJsonMD5(string path)
    {
        string strName = string.Empty;      // md5 체크 파일명
        int fileIdx = 0;                    // json 파일 인덱스.

        while (true)
        {
            strName = LoadJsonFile[fileIdx] + ".md5";
            var temp = new WWW(path + strName);

            yield return temp;
            // A failed checksum request retries the same file after one second, without limit;
            // fileIdx stays unchanged.
            if (temp.error != null)
            {
                yield return new WaitForSeconds(1.0f);
                continue;
            }

            // The remote checksum stays in json_data_txt only until LoadJson overwrites that field
            // with the file body.
            json_data_txt = temp.text;

            string json = readStringFromFile(strName);
            // Progress advances once per checksum fetch, and LoadJson advances it again for each
            // download.
            LoginManager.Instance.SliderLoading();

            // 파일이 없으면.
            if (json == null)
            {
                // fileIdx is not advanced in this branch, so a file with no saved .md5 takes two
                // passes: first download it and save the checksum, then fetch the checksum again,
                // find it equal to the saved copy and move on.
                yield return StartCoroutine(LoadJson(path, LoadJsonFile[fileIdx]));
                // temp.text is written instead of json_data_txt, because LoadJson has replaced
                // that field with the JSON body.
                writeStringToFile(temp.text, LoadJsonFile[fileIdx] + ".md5");
            }
            else
            {
                // 파일 존재하면 md5 값 체크.
                if (json_data_txt != json)
                {
                    // A mismatch means the server copy changed, so the JSON is downloaded again
                    // and the new checksum stored; matching checksums leave the cached file
                    // untouched.
                    yield return StartCoroutine(LoadJson(path, LoadJsonFile[fileIdx]));
                    writeStringToFile(temp.text, LoadJsonFile[fileIdx] + ".md5");
                }

                ++ fileIdx;
                // With eleven names, the loop ends after index 10 passes, so parsing starts only
                // once every cached file is current.
                if (fileIdx > LoadJsonFile.Length - 1)
                {
                    b_jsonDown = true;
                    StartCoroutine(LoadingJsonFile());
                    break;
                }
              

            }
        }
    }
    
    /// <summary>
    /// Downloads one JSON file from path + name, retrying every second until it succeeds, then
    /// saves the body under the same name, where the Load*Json coroutines read it.
    /// </summary>
    public IEnumerator LoadJson(string path, string name)
    {
        while (true)
        {
            var temp = new WWW(path + name);
            yield return temp;
            if (temp.error != null)
            {
                yield return new WaitForSeconds(1.0f);
                continue;
            }
            else
            {
                json_data_txt = temp.text;
                writeStringToFile(json_data_txt, name);
                LoginManager.Instance.SliderLoading();
            }

            break;
        }
    }


    /// <summary>
    /// Parses the cached files in sequence, each waiting for the one before. The indexes point into
    /// LoadJsonFile, so its order must not change; ClientTEXT at index 2 is parsed last, after all
    /// other tables. Only after all eleven does it set bAssetLoading and the FirstDownload
    /// preference.
    /// </summary>
    IEnumerator LoadingJsonFile()
    {
        yield return StartCoroutine(LoadLanguageJson(LoadJsonFile[0]));
        yield return StartCoroutine(LoadLocalJson(LoadJsonFile[1]));
        yield return StartCoroutine(LoadItemKindJson(LoadJsonFile[3]));
        yield return StartCoroutine(LoadPGJson(LoadJsonFile[4]));
        yield return StartCoroutine(LoadShopJson(LoadJsonFile[5]));
        yield return StartCoroutine(LoadMonetaryJson(LoadJsonFile[6]));
        yield return StartCoroutine(LoadRoomNameJson(LoadJsonFile[7]));
        yield return StartCoroutine(LoadEmoticonJson(LoadJsonFile[8]));
        yield return StartCoroutine(LoadInviteRewardJson(LoadJsonFile[9]));
        yield return StartCoroutine(LoadBasicJson(LoadJsonFile[10]));
        yield return StartCoroutine(LoadClientTextJson(LoadJsonFile[2]));
        
        yield return null;

        gPTBuffer.bAssetLoading = true;
        LoginManager.Instance.SliderLoading();
        PlayerPrefs.SetInt("FirstDownload", 1);
    }

    /// <summary>
    /// Polls the cached file every 0.01 seconds until it exists and is non-empty, then fills
    /// json_language keyed by Name. For a duplicate Name the first entry is kept. If the file never
    /// appears, this coroutine never ends, and LoadingJsonFile waits with it.
    /// </summary>
    IEnumerator LoadLanguageJson(string filename)
    {
        while (true)
        {
            string json = readStringFromFile(filename);
            if (json != null && json != string.Empty)
            {
                json_data_txt = json;

                LanguageDATA[] temp = JsonConvert.DeserializeObject<LanguageDATA[]>(json_data_txt);

                for (int i = 0; i < temp.Length; ++i)
                {
                    if (!json_language.ContainsKey(temp[i].Name))
                        json_language.Add(temp[i].Name, temp[i]);
                }
                
                break;
            }

            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// Same polling and parsing as LoadLanguageJson, but keyed by Index as a string; for example,
    /// Index 7 is stored under "7".
    /// </summary>
    IEnumerator LoadLocalJson(string filename)
    {
        while (true)
        {
            string json = readStringFromFile(filename);
            if (json != null && json != string.Empty)
            {
                json_data_txt = json;

                ActiveconDATA[] temp = JsonConvert.DeserializeObject<ActiveconDATA[]>(json_data_txt);

                for (int i = 0; i < temp.Length; ++i)
                {
                    if (!json_activecon.ContainsKey(temp[i].Index.ToString()))
                        json_activecon.Add(temp[i].Index.ToString(), temp[i]);
                }

                break;
            }

            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// Fills json_clientText, the table LanguageConvert reads; keys are Index as a string, and the
    /// first duplicate wins.
    /// </summary>
    IEnumerator LoadClientTextJson(string filename)
    {
        while (true)
        {
            string json = readStringFromFile(filename);
            if (json != null && json != string.Empty)
            {
                json_data_txt = json;

                ClientTEXT[] temp = JsonConvert.DeserializeObject<ClientTEXT[]>(json_data_txt);

                for (int i = 0; i < temp.Length; ++i)
                {
                    if (!json_clientText.ContainsKey(temp[i].Index.ToString()))
                        json_clientText.Add(temp[i].Index.ToString(), temp[i]);
                }

                break;
            }

            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// Fills json_itemkind from index 3 of LoadJsonFile, using the same poll-then-parse pattern.
    /// </summary>
    IEnumerator LoadItemKindJson(string filename)
    {
        while (true)
        {
            string json = readStringFromFile(filename);
            if (json != null && json != string.Empty)
            {
                json_data_txt = json;

                ItemKindDATA[] temp = JsonConvert.DeserializeObject<ItemKindDATA[]>(json_data_txt);

                for (int i = 0; i < temp.Length; ++i)
                {
                    if (!json_itemkind.ContainsKey(temp[i].Index.ToString()))
                        json_itemkind.Add(temp[i].Index.ToString(), temp[i]);
                }

                break;
            }

            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// Fills json_pg from index 4, keyed by Index as a string.
    /// </summary>
    IEnumerator LoadPGJson(string filename)
    {
        while (true)
        {
            string json = readStringFromFile(filename);
            if (json != null && json != string.Empty)
            {
                json_data_txt = json;

                PGDATA[] temp = JsonConvert.DeserializeObject<PGDATA[]>(json_data_txt);

                for (int i = 0; i < temp.Length; ++i)
                {
                    if (!json_pg.ContainsKey(temp[i].Index.ToString()))
                        json_pg.Add(temp[i].Index.ToString(), temp[i]);
                }

                break;
            }

            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// Fills json_shop from index 5, keyed by Index as a string.
    /// </summary>
    IEnumerator LoadShopJson(string filename)
    {
        while (true)
        {
            string json = readStringFromFile(filename);
            if (json != null && json != string.Empty)
            {
                json_data_txt = json;

                ShopDATA[] temp = JsonConvert.DeserializeObject<ShopDATA[]>(json_data_txt);

                for (int i = 0; i < temp.Length; ++i)
                {
                    if (!json_shop.ContainsKey(temp[i].Index.ToString()))
                        json_shop.Add(temp[i].Index.ToString(), temp[i]);
                }

                break;
            }

            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// Fills json_roomname from index 7, keyed by Index as a string.
    /// </summary>
    IEnumerator LoadRoomNameJson(string filename)
    {
        while (true)
        {
            string json = readStringFromFile(filename);
            if (json != null && json != string.Empty)
            {
                json_data_txt = json;

                RoomNameDATA[] temp = JsonConvert.DeserializeObject<RoomNameDATA[]>(json_data_txt);

                for (int i = 0; i < temp.Length; ++i)
                {
                    if (!json_roomname.ContainsKey(temp[i].Index.ToString()))
                        json_roomname.Add(temp[i].Index.ToString(), temp[i]);
                }

                break;
            }

            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// Fills json_emoticon from index 8, keyed by Index as a string.
    /// </summary>
    IEnumerator LoadEmoticonJson(string filename)
    {
        while (true)
        {
            string json = readStringFromFile(filename);
            if (json != null && json != string.Empty)
            {
                json_data_txt = json;

                EmoticonDATA[] temp = JsonConvert.DeserializeObject<EmoticonDATA[]>(json_data_txt);

                for (int i = 0; i < temp.Length; ++i)
                {
                    if (!json_emoticon.ContainsKey(temp[i].Index.ToString()))
                        json_emoticon.Add(temp[i].Index.ToString(), temp[i]);
                }

                break;
            }

            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// Fills json_inviteReward from index 9, keyed by Index as a string.
    /// </summary>
    IEnumerator LoadInviteRewardJson(string filename)
    {
        while (true)
        {
            string json = readStringFromFile(filename);
            if (json != null && json != string.Empty)
            {
                json_data_txt = json;

                InviteRewardDATA[] temp = JsonConvert.DeserializeObject<InviteRewardDATA[]>(json_data_txt);

                for (int i = 0; i < temp.Length; ++i)
                {
                    if (!json_inviteReward.ContainsKey(temp[i].Index.ToString()))
                        json_inviteReward.Add(temp[i].Index.ToString(), temp[i]);
                }

                break;
            }

            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// Fills json_Basic from index 10, keyed by Index as a string.
    /// </summary>
    IEnumerator LoadBasicJson(string filename)
    {
        while (true)
        {
            string json = readStringFromFile(filename);
            if (json != null && json != string.Empty)
            {
                json_data_txt = json;

                BasicDATA[] temp = JsonConvert.DeserializeObject<BasicDATA[]>(json_data_txt);

                for (int i = 0; i < temp.Length; ++i)
                {
                    if (!json_Basic.ContainsKey(temp[i].Index.ToString()))
                        json_Basic.Add(temp[i].Index.ToString(), temp[i]);
                }

                break;
            }

            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// Fills json_monetary from index 6; LoadingJsonFile runs it right after the shop table.
    /// </summary>
    IEnumerator LoadMonetaryJson(string filename)
    {
        while (true)
        {
            string json = readStringFromFile(filename);
            if (json != null && json != string.Empty)
            {
                json_data_txt = json;

                MonetaryDATA[] temp = JsonConvert.DeserializeObject<MonetaryDATA[]>(json_data_txt);

                for (int i = 0; i < temp.Length; ++i)
                {
                    if (!json_monetary.ContainsKey(temp[i].Index.ToString()))
                        json_monetary.Add(temp[i].Index.ToString(), temp[i]);
                }

                break;
            }

            yield return new WaitForSeconds(0.01f);
        }
    }



    /// <summary>
    /// Looks up the client text row whose Index string equals idx; the dictionary indexer throws
    /// KeyNotFoundException for an unknown idx or when called before LoadClientTextJson has
    /// finished. The language check is exact and case-sensitive: "En" gives English, "Id" gives
    /// Indonesian, and any other code, including "en", gives Korean.
    /// </summary>
    public string LanguageConvert(string idx)
    {
        // ClientText.json 에서 문자를 읽어서 리턴할 것이다.

        ClientTEXT clientText = json_clientText[idx];
        string text = string.Empty;

        if (gPTBuffer.stMyInfo.szLANG.Equals("En"))
        {
            text = clientText.English;
        }
        else if (gPTBuffer.stMyInfo.szLANG.Equals("Id"))
        {
            text = clientText.Indonesian;
        }
        else
        {
            text = clientText.Korean;
        }

        return text;
    }

    public void writeStringToFile(string str, string filename)
    {
        string vPath = pathForDocumentsFile(filename);
        // FileMode.Create truncates an existing file, so each write fully replaces the cached
        // copy.
        FileStream vFileStream = new FileStream(vPath, FileMode.Create, FileAccess.Write);
        StreamWriter vStreamWriter = new StreamWriter(vFileStream);


        vStreamWriter.Write(str);

        // The writer is closed first so its buffered text is flushed to the stream before the
        // stream closes.
        vStreamWriter.Close();
        vFileStream.Close();

    }

    public string pathForDocumentsFile(string filename)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // On iOS the last five characters of dataPath are dropped and then the final path
            // segment; for example, /a/b/App.app/Data becomes /a/b/App.app, then /a/b, giving
            // /a/b/Documents/filename.
            string path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
            path = path.Substring(0, path.LastIndexOf('/'));
            return Path.Combine(Path.Combine(path, "Documents"), filename);
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            // Android and the other platforms store files in the parent folder of
            // persistentDataPath or dataPath; each branch needs a '/' in the path, since
            // LastIndexOf returning -1 makes Substring throw.
            string path = Application.persistentDataPath;
            path = path.Substring(0, path.LastIndexOf('/'));
            return Path.Combine(path, filename);
        }

        string akath = Application.dataPath;
        akath = akath.Substring(0, akath.LastIndexOf('/'));

        return Path.Combine(akath, filename);
    }

    /// <summary>
    /// Returns the whole file as text, or null when it does not exist; the Load*Json coroutines
    /// treat null and empty alike and keep polling, while CheckJsonMD5 reads null as no saved
    /// checksum.
    /// </summary>
    public string readStringFromFile(string filename)
    {
        string vPath = pathForDocumentsFile(filename);

        if (System.IO.File.Exists(vPath))
        {
            FileStream vFileStream = new FileStream(vPath, FileMode.Open, FileAccess.Read);
            StreamReader vStreamReader = new StreamReader(vFileStream);


            string vString = null;
            vString = vStreamReader.ReadToEnd();

            vStreamReader.Close();
            vFileStream.Close();

            return vString;
        }
        return null;
    }



    //다운받을 명령어 리스트
    bool b_jsonDown = false;

    /// <summary>
    /// Base URL returned by the lookup script and prefixed to every checksum and JSON request.
    /// </summary>
    string downLoadPath = string.Empty;

    string download_json_url_live = "http://util.game-config.example/get_jsonurl_real.php";
    string download_json_url_test = "http://util.game-config.example/get_jsonurl_test.php";

    public int lotteryMaxCount;   // 로터리 최대 횟수

    /// <summary>
    /// Shared scratch text holding the latest checksum, downloaded body or parsed file; each
    /// coroutine step overwrites it.
    /// </summary>
    public string json_data_txt = string.Empty;

    /// <summary>
    /// Eleven file names. LoadingJsonFile uses fixed indexes into this array, and each name plus
    /// ".md5" is the checksum file name, both on the server and in the cache.
    /// </summary>
    public string[] LoadJsonFile = { "LanguageDATA.json", "ActiveconDATA.json", "ClientTEXT.json", "ItemKindDATA.json",
                                        "PGDATA.json", "ShopDATA.json", "MonetaryDATA.json", "RoomNameDATA.json" , "EmoticonDATA.json", "InviteRewardDATA.json", "BasicDATA.json" };
    /// <summary>
    /// Tables filled by the Load*Json coroutines; json_language is keyed by Name, and the others by
    /// Index as a string.
    /// </summary>
    public Dictionary<string, LanguageDATA> json_language = new Dictionary<string, LanguageDATA>();
    public Dictionary<string, ActiveconDATA> json_activecon = new Dictionary<string, ActiveconDATA>();
    public Dictionary<string, ClientTEXT> json_clientText = new Dictionary<string, ClientTEXT>();
    public Dictionary<string, ItemKindDATA> json_itemkind = new Dictionary<string, ItemKindDATA>();
    public Dictionary<string, PGDATA> json_pg = new Dictionary<string, PGDATA>();
    public Dictionary<string, ShopDATA> json_shop = new Dictionary<string, ShopDATA>();
    public Dictionary<string, MonetaryDATA> json_monetary = new Dictionary<string, MonetaryDATA>();
    public Dictionary<string, RoomNameDATA> json_roomname = new Dictionary<string, RoomNameDATA>();
    public Dictionary<string, EmoticonDATA> json_emoticon = new Dictionary<string, EmoticonDATA>();
    public Dictionary<string, InviteRewardDATA> json_inviteReward = new Dictionary<string, InviteRewardDATA>();
    public Dictionary<string, BasicDATA> json_Basic = new Dictionary<string, BasicDATA>();
}
