/*
 * Holds a DES helper that turns a string into Base64 ciphertext and back, plus the message classes
 * that the two sides exchange. Every message class derives from GameAssumpsit, and its constructor
 * stores a CommandDefine value, cast to int, in the inherited op field. Code that holds a bare
 * GameAssumpsit can therefore read op to tell which message it has. Classes prefixed CS take an
 * ASK_ command and those prefixed SC take a RET_ command, and most appear as request and reply
 * pairs. Field initializers give strings the empty string and give lists, arrays and ItemDesc
 * members fresh instances, so a new message has no null member except
 * SCRetSearchHeartMatch.cloths.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.IO;
using System.Text;

/// <summary>
/// Both methods build a DES key from the first eight characters of the key string and use Keys as
/// the IV. Text encrypted under one key string decrypts back only under a key string whose first
/// eight characters match.
/// </summary>
class Encrypt
{
    /// <summary>
    /// This is the IV that EncryptDES and DecryptDES share, and DES needs exactly 8 bytes here. If
    /// these bytes change, text encrypted before the change no longer decrypts to its original
    /// plaintext.
    /// </summary>
    private static byte[] Keys = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };

    //DES加密字符串
    public static string EncryptDES(string encryptString, string encryptKey)
    {
        try
        {
            // DES takes an 8-byte key, so only the first eight characters are used. A key shorter
            // than eight characters makes Substring throw. Eight characters that include non-ASCII
            // text encode to more than eight UTF-8 bytes, which CreateEncryptor rejects. Either
            // exception reaches the caller through the rethrow below.
            byte[] rgbKey = Encoding.UTF8.GetBytes(encryptKey.Substring(0, 8));
            byte[] rgbIV = Keys;
            // The plaintext is encoded as UTF-8, so DecryptDES must decode with UTF-8 to get the
            // same string back.
            byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);
            DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
            MemoryStream mStream = new MemoryStream();
            // Writing through the CryptoStream pushes ciphertext into mStream. Neither mode nor
            // padding is set, so the provider defaults apply: CBC with PKCS7 padding.
            CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
            cStream.Write(inputByteArray, 0, inputByteArray.Length);
            // FlushFinalBlock pads and writes the last block; without it, mStream would lack the
            // final 8 bytes. Output is a multiple of 8 bytes: 5 UTF-8 bytes pad to 8, and exactly
            // 8 bytes pad to 16, because PKCS7 adds a whole block when the input already fills
            // one.
            cStream.FlushFinalBlock();
            // Base64 turns the ciphertext into a printable string. For example, 8 bytes become 12
            // characters and 16 bytes become 24.
            return Convert.ToBase64String(mStream.ToArray());
        }
        catch
        {
            // Rethrows the original exception unchanged, so an encryption failure surfaces to the
            // caller, unlike a failure in DecryptDES.
            throw;
        }
    }

    //DES解密字符串
    //解密键（与加密键相同）
    public static string DecryptDES(string decryptString, string decryptKey)
    {
        try
        {
            // Key bytes are taken the same way as in EncryptDES. The key string's first eight
            // characters must match the ones used to encrypt, or the plaintext is not recovered.
            byte[] rgbKey = Encoding.UTF8.GetBytes(decryptKey.Substring(0, 8));
            byte[] rgbIV = Keys;
            // The input must be valid Base64, as EncryptDES produces. Anything else throws here
            // and falls to the catch below.
            byte[] inputByteArray = Convert.FromBase64String(decryptString);
            DESCryptoServiceProvider DCSP = new DESCryptoServiceProvider();
            MemoryStream mStream = new MemoryStream();
            // A decryptor in write mode turns the ciphertext written into it into plaintext inside
            // mStream.
            CryptoStream cStream = new CryptoStream(mStream, DCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
            cStream.Write(inputByteArray, 0, inputByteArray.Length);
            // FlushFinalBlock checks and strips the PKCS7 padding. A wrong key or IV usually
            // leaves invalid padding, which throws here.
            cStream.FlushFinalBlock();
            // Decoding as UTF-8 mirrors the encoding step in EncryptDES.
            return Encoding.UTF8.GetString(mStream.ToArray());
        }
        catch
        {
            // Any failure returns the input exactly as it came in, instead of throwing. Such
            // failures include a short key, bad Base64 or bad padding. A caller therefore gets
            // either the plaintext or its own ciphertext string back.
            return decryptString;
        }
    }

}

/// <summary>
/// This is the base of every message class and holds nothing but op. Each subclass constructor sets
/// op to its command, so a GameAssumpsit created directly keeps op at 0.
/// </summary>
public class GameAssumpsit
{
    /// <summary>
    /// Stores the command code as an int. The field is public and settable, so a value assigned
    /// after construction replaces the one the constructor stored.
    /// </summary>
    public int op;
}

//1888
public class CSAskGameVersion : GameAssumpsit
{
    public int resource;
    public string version = string.Empty;

    /// <summary>
    /// Every message constructor follows this form: it stores its command in op and leaves the
    /// other fields at their initializer values. Ints such as resource therefore start at 0 until
    /// set.
    /// </summary>
    public CSAskGameVersion() { op = (int)CommandDefine.ASK_GAME_VERSION;}
}

//1889
public class SCRetGameVersion : GameAssumpsit
{
    public int result;
    public int size;
    public string ver = string.Empty;
    public string url = string.Empty;
    public string sum = string.Empty;
    
    public SCRetGameVersion() { op = (int)CommandDefine.RET_GAME_VERSION; }
}

//2000
public class CSAskLogin : GameAssumpsit
{
    public int resource;
    public int loginType;
    public string uid = string.Empty;
    public string version = string.Empty;

    public CSAskLogin() { op = (int)CommandDefine.ASK_LOGIN;  }
}

//2001
public class SCLoginResult : GameAssumpsit
{
    public int result;
    public int lockState;

    public SCLoginResult() { op = (int)CommandDefine.RET_LOGIN; }
}

//2002
public class CSAskCreateLady : GameAssumpsit
{
    public string uid = string.Empty;
    public string name = string.Empty;
    public CSAskCreateLady() { op = (int)CommandDefine.ASK_CREATE_LADY; }
}

//2003
public class SCRetCreateLady : GameAssumpsit{
    public int result;
    public SCRetCreateLady() { op = (int)CommandDefine.RET_CREATE_LADY; }
}

//2004
public class CSAskLadiesInfo : GameAssumpsit{
    public string uid = string.Empty;
    public CSAskLadiesInfo() { op = (int)CommandDefine.ASK_LADIES_INFO; }
}

//2005
public class SCRetLadiesInfo : GameAssumpsit{
    public int result;
    public int gold;
    public int gem;
    public int power;
    public int powermax;
    public int pos;
    public int vip;
    public int eye;
    public int mouth;
    public int adorn;
    public string name = string.Empty;

    public SCRetLadiesInfo() { op = (int)CommandDefine.RET_LADIES_INFO; }
}

//2006
public class CSAskBindAccount : GameAssumpsit{
    public string suid = string.Empty; 
    public string puid = string.Empty;
    public CSAskBindAccount() { op = (int)CommandDefine.ASK_BIND_ACCOUNT; }
}

//2007
public class SCRetBindAccount : GameAssumpsit
{
    public string uid = string.Empty;
    public SCRetBindAccount() { op = (int)CommandDefine.RET_BIND_ACCOUNT; }
}

//2100
public class CSAskDailyAttendInfo : GameAssumpsit{
    public string uid = string.Empty;
    public CSAskDailyAttendInfo() { op = (int)CommandDefine.ASK_DAILY_ATTEND_INFO; }
}

//2101
public class SCRetDailyAttendInfo : GameAssumpsit{
    public int result;
    public int sign;
    /// <summary>
    /// The prizes list starts empty. A reply that carries no prizes can still be iterated with a
    /// foreach without a null check.
    /// </summary>
    public List<DailyAttendPrize> prizes = new List<DailyAttendPrize>();
    public SCRetDailyAttendInfo() { op = (int)CommandDefine.RET_DAILY_ATTEND_INFO; }
}

//2102
public class CSAskSignDailyAttend : GameAssumpsit{
    public string uid = string.Empty;
    public CSAskSignDailyAttend() { op = (int)CommandDefine.ASK_SIGN_DAILY_ATTEND; }
}

//2103
public class SCRetSignDailyAttend : GameAssumpsit{
    public int result;
    public int type;
    public int num;
    public SCRetSignDailyAttend() { op = (int)CommandDefine.RET_SIGN_DAILY_ATTEND; }
}

//2400
public class CSAskInviteCode : GameAssumpsit
{
    public string uid = string.Empty;
    public CSAskInviteCode() { op = (int)CommandDefine.ASK_INVITE_CODE; }
}
//2401
public class SCRetInviteCode : GameAssumpsit
{
    public int result;
    public string code = string.Empty;
    public SCRetInviteCode() { op = (int)CommandDefine.RET_INVITE_CODE; }
}
//2402
public class CSAskUseInviteCode : GameAssumpsit
{
    public string uid = string.Empty;
    public string code = string.Empty;
    public CSAskUseInviteCode() { op = (int)CommandDefine.ASK_USE_INVITE_CODE; }
}

//2403
public class SCRetUseInviteCode : GameAssumpsit
{
    public int result;
    public int gems;
    public SCRetUseInviteCode() { op = (int)CommandDefine.RET_USE_INVITE_CODE; }
}

//2200
public class CSAskTidings : GameAssumpsit{
    public int status;
    public string uid = string.Empty;
    public CSAskTidings() { op = (int)CommandDefine.ASK_TIDINGS; }
}

//2201
public class SCRetTidings : GameAssumpsit{
    public int result;
    /// <summary>
    /// The tidings list starts empty, so a reply with no entries yields zero iterations rather than
    /// an exception.
    /// </summary>
    public List<LadiesTidings> tidings = new List<LadiesTidings>();
    public SCRetTidings() { op = (int)CommandDefine.RET_TIDINGS; }
}

//2300
public class CSAskPrize : GameAssumpsit
{
    public int flag;
    public string uid = string.Empty;
    public CSAskPrize() { op = (int)CommandDefine.ASK_PRIZE; }
}
//2301
public class SCRetPrize : GameAssumpsit
{
    public int result;
    public List<LaidesPrize> prizes = new List<LaidesPrize>();
    public SCRetPrize() { op = (int)CommandDefine.RET_PRIZE; }
}
//2302
public class CSAskGetPrize : GameAssumpsit{
    public int flag;
    public string uid = string.Empty;
    public CSAskGetPrize() { op = (int)CommandDefine.ASK_GET_PRIZE; }
}
//2303
public class SCRetGetPrize : GameAssumpsit
{
    public int result;
    public int flag;
    /// <summary>
    /// The items list starts empty. flag is a plain int beside it and is not tied to the list's
    /// length.
    /// </summary>
    public List<ItemDesc> items = new List<ItemDesc>();
    public SCRetGetPrize() { op = (int)CommandDefine.RET_GET_PRIZE; }
}

//2502
public class CSAskUpdateMissionScore : GameAssumpsit
{
    public int mission;
    public int score;
    public string uid = string.Empty;
    public CSAskUpdateMissionScore() { op = (int)CommandDefine.ASK_UPDATE_MISSION_SCORE; }
}

//2503
public class SCUpdateMissionScoreResult : GameAssumpsit
{
    public int result;
    public bool flag;
    public int power;
    /// <summary>
    /// gift and prize are separate lists, each starting empty. Filling one does not touch the
    /// other.
    /// </summary>
    public List<ItemDesc> gift = new List<ItemDesc>();
    public List<ItemDesc> prize = new List<ItemDesc>();
    public SCUpdateMissionScoreResult() { op = (int)CommandDefine.RET_UPDATE_MISSION_SCORE; }
}

//2500
public class CSAskMissionRanking : GameAssumpsit
{
    public int mission;
    public string uid = string.Empty;
    public CSAskMissionRanking() { op = (int)CommandDefine.ASK_MISSION_RANKING; }
}
//2501
public class SCMissionRanking : GameAssumpsit
{
    public int result;
    public int mission;
    public int srank;
    /// <summary>
    /// The ranking list starts empty. srank is a separate int and is not derived from the list.
    /// </summary>
    public List<LadiesMissionScore> ranking = new List<LadiesMissionScore>();
    public SCMissionRanking() { op = (int)CommandDefine.RET_MISSION_RANKING; }
}

//2504
public class CSAskMissionInitialize : GameAssumpsit
{
    public string uid = string.Empty;
    public CSAskMissionInitialize() { op = (int)CommandDefine.ASK_MISSION_INITIALIZE; }
}

//2505
public class SCRetMissionInitialize : GameAssumpsit
{
    public int result;
    /// <summary>
    /// The info list starts empty, so a reply without entries leaves a zero-length list.
    /// </summary>
    public List<MissionStatus> info = new List<MissionStatus>();
    public SCRetMissionInitialize() { op = (int)CommandDefine.RET_MISSION_INITIALIZE; }
}

//2506
public class CSAskMissionBuyTip : GameAssumpsit
{
    public int mission;
    public int mod; //0:gold, 1:gem
    public CSAskMissionBuyTip() { op = (int)CommandDefine.ASK_MISSION_BUY_TIP; }
}

//2507
public class SCRetMissionBuyTip : GameAssumpsit
{
    public int mission;
    public int gold;
    public int gem;
    public SCRetMissionBuyTip() { op = (int)CommandDefine.RET_MISSION_BUY_TIP; }
}

//2508
public class CSAskOutpostPrize : GameAssumpsit
{
    public int outpostid;
    public CSAskOutpostPrize() { op = (int)CommandDefine.ASK_OUTPOST_PRIZE; }
}
//2509
public class SCRetOutpostPrize : GameAssumpsit
{
    /// <summary>
    /// This reply holds no result code. Its only payload besides op is the prizes list.
    /// </summary>
    public List<ItemDesc> prizes = new List<ItemDesc>();
    public SCRetOutpostPrize() { op = (int)CommandDefine.RET_OUTPOST_PRIZE; }
}

//2601
public class CSAskRandomLadyShopInfo : GameAssumpsit
{
    public string uid = string.Empty;
    /// <summary>
    /// The op stored is ASK_ABEAUTY_LADYSHOP_INFO, a constant named differently from this class.
    /// Code that matches on op must use that constant.
    /// </summary>
    public CSAskRandomLadyShopInfo() { op = (int)CommandDefine.ASK_ABEAUTY_LADYSHOP_INFO; }
}
//2600
public class CSAskOtherLadyShopInfo : GameAssumpsit
{
    public string uid = string.Empty;
    public CSAskOtherLadyShopInfo() { op = (int)CommandDefine.ASK_OTHER_LADYSHOP_INFO; }
}
//2602
public class SCLadyShopInfo : GameAssumpsit
{
    public int result;
    public int floor;
    public int carpet;
    public string uid = string.Empty;
    public string name = string.Empty;
    /// <summary>
    /// Both slots and price are allocated with LadyShopDefine.SHOP_GOODS_NUM entries, all 0, when
    /// the reply is built. Their lengths are equal, so an index valid in one is valid in the other.
    /// </summary>
    public int[] slots = new int[(int)LadyShopDefine.SHOP_GOODS_NUM];
    public int[] price = new int[(int)LadyShopDefine.SHOP_GOODS_NUM];
    /// <summary>
    /// The op stored is RET_ABEAUTY_LADYSHOP_INFO. Code dispatching on op must use that constant,
    /// because its name does not match this class name.
    /// </summary>
    public SCLadyShopInfo() { op = (int)CommandDefine.RET_ABEAUTY_LADYSHOP_INFO; }
}

//2603
public class CSModifyShopFloor : GameAssumpsit
{
    public int floor;
    public string uid = string.Empty;
    public CSModifyShopFloor() { op = (int)CommandDefine.ASK_MODIFY_SHOP_FLOOR; }
}
//2604
public class SCRetModifyShopFloor : GameAssumpsit
{
    public int result;
    public int floor;
    public int money;
    public SCRetModifyShopFloor() { op = (int)CommandDefine.RET_MODIFY_SHOP_FLOOR; }
}

//2605
public class CSModifyShopCarpet : GameAssumpsit
{
    public int carpet;
    public string uid = string.Empty;
    public CSModifyShopCarpet() { op = (int)CommandDefine.ASK_MODIFY_SHOP_CARPET; }
}
//2606
public class SCRetModifyShopCarpet : GameAssumpsit
{
    public int result;
    public int carpet;
    public int money;
    public SCRetModifyShopCarpet() { op = (int)CommandDefine.RET_MODIFY_SHOP_CARPET; }
}

//2607
public class CSAskAddOnlineSale : GameAssumpsit
{
    public int indx;  //0--5
    public int iid;
    public int price;  //-1>0
    public string uid = string.Empty;
    /// <summary>
    /// The op stored is ASK_ADD_ONLINE_GOODS, whose name differs from this class name.
    /// </summary>
    public CSAskAddOnlineSale() { op = (int)CommandDefine.ASK_ADD_ONLINE_GOODS; }
}
//2608
public class SCAddOnlineSaleResult : GameAssumpsit
{
    public int result; //0--succ,1--(oid)sucess,but force,2--fail--not enough&gem,
    public int indx;
    public int iid;
    public int price;
    public int oiid; //raw iid,force bought
    public SCAddOnlineSaleResult() { op = (int)CommandDefine.RET_ADD_ONLINE_GOODS; }
}

//2609
public class CSAskOffOnlineSale : GameAssumpsit
{
    public int indx;  //0--5
    public string uid = string.Empty;
    public CSAskOffOnlineSale() { op = (int)CommandDefine.ASK_OFF_ONLINE_GOODS; }
}
//2610
public class SCOffOnlineSaleResult : GameAssumpsit
{
    public int result; //0--
    public int indx;
    public int iid;
    public SCOffOnlineSaleResult() { op = (int)CommandDefine.RET_OFF_ONLINE_GOODS; }
}

//2611
public class CSAskBuyOnlineGoods : GameAssumpsit
{
    public int indx;
    public int iid;
    public int price;
    public string askeruid = string.Empty;
    public string owneruid = string.Empty;
    public CSAskBuyOnlineGoods() { op = (int)CommandDefine.ASK_BUY_ONLINE_GOODS; }
}

//2612
public class SCBuyOnlineSaleResult : GameAssumpsit
{
    public int result;
    public int indx;
    public int iid;
    public int price;
    public string oweruid = string.Empty; //only when success,0..5
    public SCBuyOnlineSaleResult() { op = (int)CommandDefine.RET_BUY_ONLINE_GOODS; }
}

//2613
public class CSAskOnlineWhoisInfo : GameAssumpsit
{
    public string uid = string.Empty;
    public CSAskOnlineWhoisInfo() { op = (int)CommandDefine.ASK_ONLINE_WHOIS_INFO; }
}
//2614
public class SCRetOnlineWhoisInfo : GameAssumpsit
{
    public int result;
    /// <summary>
    /// slots and price are each fixed at six entries at construction, so the same index is valid in
    /// both arrays.
    /// </summary>
    public int[] slots = new int[6];
    public int[] price = new int[6];
    public SCRetOnlineWhoisInfo() { op = (int)CommandDefine.RET_ONLINE_WHOIS_INFO; }
}

//2615
public class CSAskOfflineWhoisInfo : GameAssumpsit
{
    public string uid = string.Empty;
    public CSAskOfflineWhoisInfo() { op = (int)CommandDefine.ASK_OFFLINE_WHOIS_INFO; }
}

//2616
public class SCRetOfflineWhoisInfo : GameAssumpsit
{
    public int result;
    public int floor; //-1 not found
    public int carpet;
    public int time;
    public int[] slots = new int[6]; //-1 not found
    /// <summary>
    /// num has six entries, the same as slots above, so a slot index also addresses its count.
    /// </summary>
    public int[] num = new int[6];
    public SCRetOfflineWhoisInfo() { op = (int)CommandDefine.RET_OFFLINE_WHOIS_INFO; }
}

//2617
public class CSAskOfflineShopSale : GameAssumpsit
{
    public string uid = string.Empty;
    /// <summary>
    /// ids and num are both six entries long, all 0 at construction, so the same index pairs an id
    /// with its count.
    /// </summary>
    public int[] ids = new int[6];
    public int[] num = new int[6];
    public CSAskOfflineShopSale() { op = (int)CommandDefine.ASK_OFFLINE_SHOP_SALE; }
}

//2618
public class SCRetOfflineShopSale : GameAssumpsit
{
    public int result;
    public int time;
    public SCRetOfflineShopSale() { op = (int)CommandDefine.RET_OFFLINE_SHOP_SALE; }
}

//2619
public class CSAskOfflineShopPrize : GameAssumpsit
{
    public string uid = string.Empty;
    public CSAskOfflineShopPrize() { op = (int)CommandDefine.ASK_OFFLINE_SHOP_PRIZE; }
}

//2620
public class SCRetOfflineShopPrize : GameAssumpsit
{
    public int result;
    public int param;
    public SCRetOfflineShopPrize() { op = (int)CommandDefine.RET_OFFLINE_SHOP_PRIZE; }
}

//2702
public class CSAskABeautyLady : GameAssumpsit
{
    public string uid = string.Empty;
    public CSAskABeautyLady() { op = (int)CommandDefine.ASK_ABEAUTYLADY; }
}
//2703
public class SCRetBeautyLady : GameAssumpsit
{
    public int result;
    public int free;
    public int use;
    public int time;
    public string uid = string.Empty;
    public string name = string.Empty;
    public string avt = string.Empty;
    public SCRetBeautyLady() { op = (int)CommandDefine.RET_ABEAUTYLADY; }
}

//2704
public class CSAskBeautyLadyEva : GameAssumpsit
{
    public int eva;
    public string uid = string.Empty;
    public string oid = string.Empty;
    public CSAskBeautyLadyEva() { op = (int)CommandDefine.ASK_ABEAUTYLADY_EVA; }
}
//2705
public class SCRetBeautyLadyEva : GameAssumpsit
{
    public int result;
    public int eva;
    public int free;
    public int time; //0:had eva today
    public SCRetBeautyLadyEva() { op = (int)CommandDefine.RET_ABEAUTYLADY_EVA; }
}

//2700
public class CSAskJoinBeautyContest : GameAssumpsit{
    public string uid = string.Empty;
    public string name = string.Empty;
    public string avt = string.Empty;
    public CSAskJoinBeautyContest() { op = (int)CommandDefine.ASK_BEAUTY_CONTEST; }
}
//2701
public class SCRetJoinBeautyContest : GameAssumpsit{
    public int result;
    public SCRetJoinBeautyContest() { op = (int)CommandDefine.RET_BEAUTY_CONTEST; }
}

//2706
public class CSAskLastWeenkRanking : GameAssumpsit
{
    /// <summary>
    /// This request has no fields of its own, so op alone identifies it.
    /// </summary>
    public CSAskLastWeenkRanking() { op = (int)CommandDefine.ASK_BEAUTY_LASTWEEK_RANKING; }
}
//2707
public class SCRetLastWeekRanking : GameAssumpsit
{
    public int result;
    public List<LadiesBeautyContestScore> ranking = new List<LadiesBeautyContestScore>();
    public SCRetLastWeekRanking() { op = (int)CommandDefine.RET_BEAUTY_LASTWEEK_RANKING; }
}

//2708
public class CSAskBeautyTodayRanking : GameAssumpsit
{
    /// <summary>
    /// Carries only op; there is nothing else to fill in before sending.
    /// </summary>
    public CSAskBeautyTodayRanking() { op = (int)CommandDefine.ASK_BEAUTY_TODAY_RANKING; }
}
//2709
public class SCRetBeautyTodayRanking : GameAssumpsit
{
    public int result;
    public List<LadiesBeautyContestScore> ranking = new List<LadiesBeautyContestScore>();
    public SCRetBeautyTodayRanking() { op = (int)CommandDefine.RET_BEAUTY_TODAY_RANKING; }
}

//2710
public class CSAskRaterPrize : GameAssumpsit
{
    public string uid = string.Empty;
    public CSAskRaterPrize() { op = (int)CommandDefine.ASK_BEAUTY_RATER_PRIZE; }
}
//2711
public class SCRetRaterPrize : GameAssumpsit
{
    public int result;
    public int money;
    public int eva;
    public SCRetRaterPrize() { op = (int)CommandDefine.RET_BEAUTY_RATER_PRIZE; }
}

//2712
public class CSAskBeautyTheme : GameAssumpsit
{
    /// <summary>
    /// Like the other field-less requests here, this one is complete as soon as it is constructed.
    /// </summary>
    public CSAskBeautyTheme() { op = (int)CommandDefine.ASK_BEAUTY_THEME; }
}
//2713
public class SCRetBeautyTheme : GameAssumpsit
{
    public int result;
    public int time;
    public string theme = string.Empty;
    public SCRetBeautyTheme() { op = (int)CommandDefine.RET_BEAUTY_THEME; }
}

//2800
public class CSAskDailyExchangeTheme : GameAssumpsit
{
    public string uid = string.Empty;
    public CSAskDailyExchangeTheme() { op = (int)CommandDefine.ASK_DAILYEXCHANGE_THEME; }
}
//2801
public class SCRetDailyExchangeTheme : GameAssumpsit
{
    public int result;
    public bool flag;//是否已展示
    public int id;
    /// <summary>
    /// theme and param are separate lists that both start empty. Nothing here keeps their lengths
    /// equal.
    /// </summary>
    public List<int> theme = new List<int>();
    public List<int> param = new List<int>();
    public SCRetDailyExchangeTheme() { op = (int)CommandDefine.RET_DAILYEXCHANGE_THEME; }
}

//2802
public class CSAskDailyExchange : GameAssumpsit
{
    public int theme;
    public string uid = string.Empty;
    public CSAskDailyExchange() { op = (int)CommandDefine.ASK_DAILYEXCHANGE; }
}
//2803
public class SCRetDailyExchange : GameAssumpsit
{
    public int result;
    public int stars;
    public SCRetDailyExchange() { op = (int)CommandDefine.RET_DAILYEXCHANGE; }
}

//2900
public class CSAskChallengeAvtInfo : GameAssumpsit
{
    public string uid = string.Empty;
    public CSAskChallengeAvtInfo() { op = (int)CommandDefine.ASK_CHALLENGE_AVT_INFO; }
}
//2901
public class SCRetChallengeAvtInfo : GameAssumpsit
{
    public int result;
    public int score;
    public int times;
    public string avt = string.Empty;
    public SCRetChallengeAvtInfo() { op = (int)CommandDefine.RET_CHALLENGE_AVT_INFO; }
}
//2902
public class CSAskChallengeCommitAvt : GameAssumpsit
{
    public int score;
    public string uid = string.Empty;
    public string name = string.Empty;
    public string avt = string.Empty;
    public CSAskChallengeCommitAvt() { op = (int)CommandDefine.ASK_CHALLENGE_COMMIT_AVT; }
}
//2903
public class SCRetChallengeCommitAvt : GameAssumpsit{
    public int result;
    public SCRetChallengeCommitAvt() { op = (int)CommandDefine.RET_CHALLENGE_COMMIT_AVT; }
}
//2904
public class CSAskChallengeWithSB : GameAssumpsit
{
    public string uid = string.Empty;
    public string defier = string.Empty;
    /// <summary>
    /// The op stored is ASK_CHALLENGE_START, a constant whose name differs from this class name.
    /// </summary>
    public CSAskChallengeWithSB() { op = (int)CommandDefine.ASK_CHALLENGE_START; }
}
//2905
public class SCRetChallengeResult : GameAssumpsit
{
    public int result;
    public int win;
    public int star;
    public int times;
    public int sscore;
    public int score;
    public string savt = string.Empty;
    public string uid = string.Empty;
    public string avt = string.Empty;
    public string name = string.Empty;
    /// <summary>
    /// The op stored is RET_CHALLENGE_RESULT, so code that dispatches on op finds this class under
    /// that constant.
    /// </summary>
    public SCRetChallengeResult() { op = (int)CommandDefine.RET_CHALLENGE_RESULT; }
}

//3000
public class CSAskCompetitionTheme: GameAssumpsit
{
    /// <summary>
    /// Has no fields, so op alone identifies this request.
    /// </summary>
    public CSAskCompetitionTheme() { op = (int)CommandDefine.ASK_COMPETITION_THEME; }
}
//3001
public class SCRetCompetitionTheme : GameAssumpsit
{
    public int result;
    public List<int> themes = new List<int>();
    public SCRetCompetitionTheme() { op = (int)CommandDefine.RET_COMPETITION_THEME; }
}
//3002
public class CSAskCompetitionCommitScore : GameAssumpsit
{
    public int score;
    public string uid = string.Empty;
    public string name = string.Empty;
    public CSAskCompetitionCommitScore() { op = (int)CommandDefine.ASK_COMPETITION_COMMIT_SCORE; }
}
//3003
public class SCRetCompetitionCommitScore : GameAssumpsit{
    public int result;
    public SCRetCompetitionCommitScore() { op = (int)CommandDefine.RET_COMPETITION_COMMIT_SCORE; }
}
//3004
public class CSAskCompetitionRanking : GameAssumpsit
{
    public string uid = string.Empty;
    public CSAskCompetitionRanking() { op = (int)CommandDefine.ASK_COMPETITION_RANKING; }
}
//3005
public class SCRetCompetitionRanking : GameAssumpsit
{
    public int result;
    public int mineranking;
    /// <summary>
    /// The ranking list starts empty. mineranking is a separate int and is not computed from it.
    /// </summary>
    public List<LadiesCompetitionScore> ranking = new List<LadiesCompetitionScore>();
    public SCRetCompetitionRanking() { op = (int)CommandDefine.RET_COMPETITION_RANKING; }
}

//3100
public class CSAskJoinFlashing : GameAssumpsit
{
    public int score;
    public string uid = string.Empty;
    public string name = string.Empty;
    public string avt = string.Empty;
    public CSAskJoinFlashing() { op = (int)CommandDefine.ASK_FLASHING_JOIN; }
}
//3101
public class SCRetJoinFlashing : GameAssumpsit
{
    public int result;
    public SCRetJoinFlashing() { op = (int)CommandDefine.RET_FLASHING_JOIN; }
}
//3102
public class CSAskFlashingRanking : GameAssumpsit
{
    public string uid = string.Empty;
    public CSAskFlashingRanking() { op = (int)CommandDefine.ASK_FLASHING_RANKING; }
}
//3103
public class SCRetFlashingRanking : GameAssumpsit
{
    public int result;
    public int ranking;
    /// <summary>
    /// The flashingranking list starts empty. The int ranking beside it is a separate value and is
    /// not its length.
    /// </summary>
    public List<LadiesFlashingScore> flashingranking = new List<LadiesFlashingScore>();
    public SCRetFlashingRanking() { op = (int)CommandDefine.RET_FLASHING_RANKING; }
}
//3104
public class CSAskLastFlashingRanking : GameAssumpsit
{
    public CSAskLastFlashingRanking() { op = (int)CommandDefine.ASK_FLASHING_LAST_RANKING; }
}
//3105
public class SCRetLastFlashingRanking : GameAssumpsit
{
    public int result;
    public List<LadiesFlashingScore> ranking = new List<LadiesFlashingScore>();
    public SCRetLastFlashingRanking() { op = (int)CommandDefine.RET_FLASHING_LAST_RANKING; }
}

//3200
public class CSAskStoreContent : GameAssumpsit{
    /// <summary>
    /// Has no fields, so sending it needs only construction.
    /// </summary>
    public CSAskStoreContent() { op = (int)CommandDefine.ASK_STORE_CONTENT; }
}
//3201
public class SCRetStoreContent : GameAssumpsit{
    /// <summary>
    /// result starts at LADIES_STORE_NET_FAIL rather than 0. A reply whose result is never assigned
    /// therefore reads as that failure value.
    /// </summary>
    public int result=(int)LadiesStoreDefine.LADIES_STORE_NET_FAIL;
    public List<LadiesStoreGoods> ltGoods = new List<LadiesStoreGoods>();
    public SCRetStoreContent() { op = (int)CommandDefine.RET_STORE_CONTENT; }
}
//3202
public class CSAskStoreBuy : GameAssumpsit
{
    public int iid;
    public string uid = string.Empty;
    public CSAskStoreBuy() { op = (int)CommandDefine.ASK_STORE_BUY; }
}
//3203
public class SCRetStoreBuy : GameAssumpsit{
    public int result;//RMB_OPEN
    public int currency;
    public int price;
    public List<ItemDesc> item = new List<ItemDesc>();
    public SCRetStoreBuy() { op = (int)CommandDefine.RET_STORE_BUY; }
}

//3300
public class CSAskJoinHeartMatch : GameAssumpsit
{
    public string uid = string.Empty;
    /// <summary>
    /// The op stored is ASK_HEART_ARENA_JOIN, whose name differs from this class name.
    /// </summary>
    public CSAskJoinHeartMatch() { op = (int)CommandDefine.ASK_HEART_ARENA_JOIN; }
}
//3301
public class SCRetJoinHeartMatch : GameAssumpsit
{
    public int result;
    public int cost;
    public int honor;
    public string token = string.Empty;
    /// <summary>
    /// gems and cloth are int lists that both start empty and are filled independently.
    /// </summary>
    public List<int> gems = new List<int>();
    public List<int> cloth = new List<int>();
    public SCRetJoinHeartMatch() { op = (int)CommandDefine.RET_HEART_ARENA_JOIN; }
}
//3304
public class CSAskHeartArenaNewPrize : GameAssumpsit
{
    public string uid = string.Empty;
    public string token = string.Empty;
    public CSAskHeartArenaNewPrize() { op = (int)CommandDefine.ASK_HEART_ARENA_NEW_PRIZE; }
}
//3305
public class SCRetHeartArenaNewPrize : GameAssumpsit
{
    public int result;
    public int rgems;
    public List<int> gems = new List<int>();
    public List<int> cloth = new List<int>();
    public SCRetHeartArenaNewPrize() { op = (int)CommandDefine.RET_HEART_ARENA_NEW_PRIZE; }
}

//3306
public class CSAskSearchHeartMatch : GameAssumpsit
{
    public int time;
    public string uid = string.Empty;
    public string token = string.Empty;
    public CSAskSearchHeartMatch() { op = (int)CommandDefine.ASK_HEART_ARENA_SEARCH; }
}
//3307
public class SCRetSearchHeartMatch : GameAssumpsit
{
    public int result;
    public int score;
    public int honor;
    /// <summary>
    /// Unlike every other list field in these messages, cloths starts as null. Code reading it must
    /// check for null or assign a list first.
    /// </summary>
    public List<int> cloths = null;
    public string match = string.Empty;
    public string uid = string.Empty;
    public string name = string.Empty;
    public string theme = string.Empty;
    public SCRetSearchHeartMatch() { op = (int)CommandDefine.RET_HEART_ARENA_SEARCH; }
}

//3308
public class CSAskCommitHeartMatchScore : GameAssumpsit
{
    public string match = string.Empty;
    public string uid = string.Empty;
    public string token = string.Empty;
    public string avt = string.Empty;
    public CSAskCommitHeartMatchScore() { op = (int)CommandDefine.ASK_HEART_ARENA_COMMIT; }
}
//3309
public class SCRetHeartArenaCommitResult : GameAssumpsit{
    public int result;
    public SCRetHeartArenaCommitResult() { op = (int)CommandDefine.RET_HEART_ARENA_COMMIT; }
}

//3310
public class CSAskHeartArenaMatchResult : GameAssumpsit
{
    public string uid = string.Empty;
    public string match = string.Empty;
    public CSAskHeartArenaMatchResult() { op = (int)CommandDefine.ASK_HEART_ARENA_RESULT; }
}

//3311
public class SCRetHeartMatchResult : GameAssumpsit
{
    public int result;
    public int succ;
    public int money;
    public int score;
    public int sscore;
    public string theme = string.Empty;
    public string uid = string.Empty;
    public string name = string.Empty;
    public string avt = string.Empty;
    public string savt = string.Empty;
    public SCRetHeartMatchResult() { op = (int)CommandDefine.RET_HEART_ARENA_RESULT; }
}

//3312
public class CSAskHeartArenaRanking : GameAssumpsit
{
    public string uid = string.Empty;
    public CSAskHeartArenaRanking() { op = (int)CommandDefine.ASK_HEART_ARENA_RANKING; }
}
//3313
public class SCRetHeartArenaRanking : GameAssumpsit
{
    public int result;
    public List<LadiesHeartArenaRankingScore> ranking = new List<LadiesHeartArenaRankingScore>();
    public SCRetHeartArenaRanking() { op = (int)CommandDefine.RET_HEART_ARENA_RANKING; }
}

//3314
public class CSAskGetHeartArenaPrize : GameAssumpsit
{
    public string uid = string.Empty;
    public string token = string.Empty;
    public CSAskGetHeartArenaPrize() { op = (int)CommandDefine.ASK_HEART_ARENA_PRIZE; }
}
//3315
public class SCRetGetHeartArenaPrize : GameAssumpsit
{
    public int result;
    public int gems;
    public int cloth;
    public SCRetGetHeartArenaPrize() { op = (int)CommandDefine.RET_HEART_ARENA_PRIZE; }
}

//3316
public class CSAskHeartArenaAgain : GameAssumpsit
{
    public string uid = string.Empty;
    public string token = string.Empty;
    public CSAskHeartArenaAgain() { op = (int)CommandDefine.ASK_HEART_ARENA_SEARCH_AGAIN; }
}
//3317
public class SCRetHeartArenaAgain : GameAssumpsit
{
    public int result;
    public int gem;
    public SCRetHeartArenaAgain() { op = (int)CommandDefine.RET_HEART_ARENA_SEARCH_AGAIN; }
}

//3400
public class CSAskAnnouncement : GameAssumpsit
{
    public CSAskAnnouncement() { op = (int)CommandDefine.ASK_ANNOUNCEMENT; }
}
//3401
public class SCRetAnnouncement : GameAssumpsit
{
    public int result;
    /// <summary>
    /// The ctx list starts empty, so a reply with no entries can be iterated without a null check.
    /// </summary>
    public List<LadiesAnnouncement> ctx = new List<LadiesAnnouncement>();
    public SCRetAnnouncement() { op = (int)CommandDefine.RET_ANNOUNCEMENT; }
}
//3500
public class CSAskMonthlyContent : GameAssumpsit
{
    public string uid = string.Empty;
    public CSAskMonthlyContent() { op = (int)CommandDefine.ASK_MONTHLY_CONTENT; }
}
//3501
public class SCRetMonthlyContent : GameAssumpsit
{
    public int result;
    public int days;
    public int flag;
    public List<LadiesMonthlyAttendCtx> ctx = new List<LadiesMonthlyAttendCtx>();
    public SCRetMonthlyContent() { op = (int)CommandDefine.RET_MONTHLY_CONTENT; }
}
//3502
public class CSAskMonthlyAttend : GameAssumpsit
{
    public int days;
    public string uid = string.Empty;
    public CSAskMonthlyAttend() { op = (int)CommandDefine.ASK_MONTHLY_ATTEND; }
}
//3503
public class SCRetMontylyAttend : GameAssumpsit
{
    public int result;
    public int day;
    /// <summary>
    /// item starts as a new ItemDesc, so its members can be read on a fresh reply without a null
    /// check.
    /// </summary>
    public ItemDesc item = new ItemDesc();
    public SCRetMontylyAttend() { op = (int)CommandDefine.RET_MONTHLY_ATTEND; }
}

//3504
public class CSAskMonthlyReAttend : GameAssumpsit
{
    public int day;
    public string uid = string.Empty;
    public CSAskMonthlyReAttend() { op = (int)CommandDefine.ASK_MONTHLY_REATTEND; }
}
//3505
public class SCRetMonthlyReAttend : GameAssumpsit
{
    public int result;
    public int day;
    public int cost;
    /// <summary>
    /// item starts as a new ItemDesc. cost is a plain int beside it.
    /// </summary>
    public ItemDesc item = new ItemDesc();
    public SCRetMonthlyReAttend() { op = (int)CommandDefine.RET_MONTHLY_REATTEND; }
}

//3600
public class CSAskActivitiesStatus : GameAssumpsit
{
    public CSAskActivitiesStatus() { op = (int)CommandDefine.ASK_ACTIVITIES_STATUS; }
}
//3601
public class SCRetActivitiesStatus : GameAssumpsit
{
    /// <summary>
    /// This reply holds no result code. The act list, which starts empty, is its only payload
    /// besides op.
    /// </summary>
    public List<LadiesActivitiesStatus> act = new List<LadiesActivitiesStatus>();
    public SCRetActivitiesStatus() { op = (int)CommandDefine.RET_ACTIVITIES_STATUS; }
}

//3700
public class CSAskDwarfTreasureCtx : GameAssumpsit
{
    public CSAskDwarfTreasureCtx() { op = (int)CommandDefine.ASK_DWARFTREASURE_CTX; }
}
//3701
public class SCRetDwarfTreasureCtx : GameAssumpsit
{
    public int result;
    /// <summary>
    /// The ctx list starts empty and is the reply's only collection.
    /// </summary>
    public List<DwarfTreasureCtx> ctx = new List<DwarfTreasureCtx>();
    public SCRetDwarfTreasureCtx() { op = (int)CommandDefine.RET_DWARFTREASURE_CTX; }
}
//3702
public class CSAskExchangeDwarfTreasure : GameAssumpsit
{
    public int id;
    public string uid = string.Empty;
    public CSAskExchangeDwarfTreasure() { op = (int)CommandDefine.ASK_EXCHANGE_DWARFTREASURE; }
}
//3703
public class SCRetExchangeDwarfTreasure : GameAssumpsit
{
    public int result;
    public int cloth;
    public int cost;
    public SCRetExchangeDwarfTreasure() { op = (int)CommandDefine.RET_EXCHANGE_DWARFTREASURE; }
}

//3800
public class CSAskAchieveInitialize : GameAssumpsit
{
    public string uid = string.Empty;
    public CSAskAchieveInitialize() { op = (int)CommandDefine.ASK_ACHIEVE_INITIALIZE; }
}
//3801
public class SCRetAchieveInitialize : GameAssumpsit
{
    //0-> no prize, 1-> can receive, 2-> had received
    public int result;
    /// <summary>
    /// The infos list starts empty, and its length is not tied to cens below.
    /// </summary>
    public List<LadiesAchieveStatus> infos = new List<LadiesAchieveStatus>();
    /// <summary>
    /// cens is allocated with LadiesDefine.ACHIEVE_NUM entries, all 0, at construction. Its length
    /// stays fixed unless the array is replaced.
    /// </summary>
    public int[] cens = new int[(int)LadiesDefine.ACHIEVE_NUM];
    public SCRetAchieveInitialize() { op = (int)CommandDefine.RET_ACHIEVE_INITIALIZE; }
}

//3802
public class CSAskGetAchievePrize : GameAssumpsit
{
    public int aid;
    public string uid = string.Empty;
    public CSAskGetAchievePrize() { op = (int)CommandDefine.ASK_ACHIEVE_GET_PRIZE; }
}
//3803
public class SCRetGetAchievePrize : GameAssumpsit
{
    public int result;
    public int aid;
    /// <summary>
    /// item starts as a new ItemDesc, so a reply is never sent with a null item.
    /// </summary>
    public ItemDesc item = new ItemDesc();
    public SCRetGetAchievePrize() { op = (int)CommandDefine.RET_ACHIEVE_GET_PRIZE; }
}

//3804
public class CSAskSuitHornorInitialize : GameAssumpsit
{
    public string uid = string.Empty;
    public CSAskSuitHornorInitialize() { op = (int)CommandDefine.ASK_ACHIEVE_SUIT_INITIALIZE; }
}
//3805
public class SCRetSuitHornorInitialize : GameAssumpsit
{
    public int result;
    public List<LadiesAchieveSuitStatus> info = new List<LadiesAchieveSuitStatus>();
    public SCRetSuitHornorInitialize() { op = (int)CommandDefine.RET_ACHIEVE_SUIT_INITIALIZE; }
}

//3806
public class CSAskGetSuitPrize : GameAssumpsit
{
    public int sid;
    public string uid = string.Empty;
    public CSAskGetSuitPrize() { op = (int)CommandDefine.ASK_ACHIEVE_SUIT_GET_PRIZE; }
}
//3807
public class SCRetGetSuitPrize : GameAssumpsit
{
    public int sid;
    /// <summary>
    /// result starts at SUIT_RESULT_FAIL rather than 0, so an unassigned result reads as that
    /// failure value.
    /// </summary>
    public int result = (int)LadiesSuitDefine.SUIT_RESULT_FAIL;
    public ItemDesc item = new ItemDesc();
    public SCRetGetSuitPrize() { op = (int)CommandDefine.RET_ACHIEVE_SUIT_GET_PRIZE; }
}

//3900
public class CSAskClothDepotInitialize : GameAssumpsit
{
    public string uid = string.Empty;
    public CSAskClothDepotInitialize() { op = (int)CommandDefine.ASK_CLOTH_DEPOT_INITIALIZE; }
}
//3901
public class SCRetClothDepotInitialize : GameAssumpsit
{
    public int result;
    public List<LadiesAsset> info = new List<LadiesAsset>();
    /// <summary>
    /// info and sale are separate lists, both starting empty.
    /// </summary>
    public List<LadiesClothSale> sale = new List<LadiesClothSale>();
    public SCRetClothDepotInitialize() { op = (int)CommandDefine.RET_CLOTH_DEPOT_INITIALIZE; }
}
//3904
public class CSAskClothSalePrize : GameAssumpsit
{
    public int cloth;
    public string uid = string.Empty;
    /// <summary>
    /// The op stored is ASK_CLOTH_DEPOT_NOT_SALE_ONECE, a constant whose name differs from this
    /// class name. Code that dispatches on op must use that constant.
    /// </summary>
    public CSAskClothSalePrize() { op = (int)CommandDefine.ASK_CLOTH_DEPOT_NOT_SALE_ONECE; }
}
//3905
public class SCRetClothSalePrize : GameAssumpsit
{
    public int result;//0-2
    public int cloth;
    public int type;//ASSIT_ZUAN
    public int param;
    /// <summary>
    /// The reply's op is RET_CLOTH_DEPOT_NOT_SALE_ONECE, matching the constant used by
    /// CSAskClothSalePrize rather than this class name.
    /// </summary>
    public SCRetClothSalePrize() { op = (int)CommandDefine.RET_CLOTH_DEPOT_NOT_SALE_ONECE; }
}

//3902
public class CSAskBuyDepotCloth : GameAssumpsit
{
    public int cloth;
    public string uid = string.Empty;
    /// <summary>
    /// The op stored is ASK_BUY_DEPOT_STORE, whose name differs from this class name.
    /// </summary>
    public CSAskBuyDepotCloth() { op = (int)CommandDefine.ASK_BUY_DEPOT_STORE; }
}
//3903
public class SCRetBuyDepotCloth : GameAssumpsit
{
    public int result;
    public int cloth;
    /// <summary>
    /// cost is an ItemDesc instead of an int and starts as a new instance, so its members can be
    /// read without a null check.
    /// </summary>
    public ItemDesc cost = new ItemDesc();
    public SCRetBuyDepotCloth() { op = (int)CommandDefine.RET_BUY_DEPOT_STORE; }
}

//4000
public class CSAskMaterialDepotInitialze : GameAssumpsit
{
    public string uid = string.Empty;
    public CSAskMaterialDepotInitialze() { op = (int)CommandDefine.ASK_MATERIAL_DEPOT_INITIALIZE; }
}
//4001
public class SCRetMaterialDepotInitialize : GameAssumpsit
{
    public int result;
    /// <summary>
    /// The info list uses the same LadiesAsset element type as SCRetClothDepotInitialize.info and
    /// starts empty.
    /// </summary>
    public List<LadiesAsset> info = new List<LadiesAsset>();
    public SCRetMaterialDepotInitialize() { op = (int)CommandDefine.RET_MATERIAL_DEPOT_INITIALIZE; }
}

//4100
public class CSAskMagicRoomInitialize : GameAssumpsit
{
    public string uid = string.Empty;
    public CSAskMagicRoomInitialize() { op = (int)CommandDefine.ASK_MAGIC_ROOM_INITIALIZE; }
}
//4101
public class SCRetMagicRoomInitialize : GameAssumpsit
{
    public int result;
    public int mi;
    public int ha;
    public SCRetMagicRoomInitialize() { op = (int)CommandDefine.RET_MAGIC_ROOM_INITIALIZE; }
}

//4302
public class CSAskBStreetShopping : GameAssumpsit
{
    public string uid = string.Empty;
    /// <summary>
    /// street and lucky are plain ints that start at 0 and go out as 0 unless set.
    /// </summary>
    public int street;
    public int lucky;
    public CSAskBStreetShopping() { op = (int)CommandDefine.ASK_BSTREET_SHOPPING; }
}

//8888
public class CSAskPayRMB : GameAssumpsit
{
    /// <summary>
    /// rmb, goodsid and num all start at 0, so any left unassigned reach the receiver as 0.
    /// </summary>
    public int rmb;
    public int goodsid;
    public int num;
    public CSAskPayRMB() { op = (int)CommandDefine.ASK_PAY_RMB; }
}
