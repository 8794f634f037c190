/*
 * Acts as the game's global data hub, attached to an object tagged GameData. On Awake it either
 * loads scene index 1 when no update has run, or requests the clothing-offset text and one icon
 * atlas per outfit slot through DownloadManager, filling fields that GetClothingAtlas,
 * GetMaterialAtlas and GetClothingOffset later read. Static members hold the current outfit
 * (m_Avt), message, prize and sign-in lists, and an ID-to-name table built in Start. Static
 * helpers move outfit IDs between flat arrays, comma strings and AvtData, always taking an ID's
 * thousands quotient as its AttireTle.EAvtPart slot. Other helpers show reward and notice popups
 * through Base's windows, and Dispose_MissionData rebuilds map unlock state from mission scores
 * held in singleton helpers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reached through GetInit; pInit is set in Awake, and GetInit falls back to a tag search for
/// callers that arrive before Awake.
/// </summary>
public class GameData : MonoBehaviour
{
	/// <summary>
	/// Each atlas field stays null until its load callback in InitAtlas has run, so
	/// GetClothingAtlas can hand out null for a slot whose atlas has not arrived yet.
	/// </summary>
	private UIAtlas		 m_Coat_Atlas;
	private UIAtlas		 m_UpDress_Atlas;
	private UIAtlas		 m_DownDress_Atlas;
	private UIAtlas		 m_OnePieceDress_Atlas;
	private UIAtlas		 m_Hair_Atlas;
	private UIAtlas		 m_Stocking_Atlas;
	private UIAtlas		 m_Shoes_Atlas;
	private UIAtlas		 m_Material_Atlas;
	private UIAtlas		 m_Street_Atlas;
	private UIAtlas		 m_Deck_Head_Atlas;
	private UIAtlas		 m_Deck_Ear_Atlas;
	private UIAtlas		 m_Deck_Neck_Atlas;
	private UIAtlas		 m_Deck_Hand_Atlas;
	private UIAtlas		 m_Deck_Middle_Atlas;
	private UIAtlas		 m_Deck_Leg_Atlas;
	private UIAtlas		 m_Deck_Other_Atlas;
	private UIAtlas		 m_Deck_Bag_Atlas;
	/// <summary>
	/// Set by the OffsetFile load callback, which parses it straight away into m_Offset_Data.
	/// </summary>
	private TextAsset		 m_Offset_File;
	/// <summary>
	/// Start places this 10 s ahead of Time.time; Updata_TimeEvent moves it to the current time
	/// once Time.time is more than 10 s past it.
	/// </summary>
	private float 			 m_ftLastTimeEventTime;
	private int 			 m_nBundle_Index;
	/// <summary>
	/// The static members below belong to the class rather than this component, so every caller
	/// shares them and they keep their values across scene loads.
	/// </summary>
	public static int	m_nCurPoint = 0;
	public static float m_ftLastToRandomShopTime = -3600;
	public static string m_strAttireBeautyTheme = String.Empty;
	public static bool	m_bShow_MapSwitchFlag = false;
	public static List<LadiesTidings> m_MessageCenter = new List<LadiesTidings>();
	public static int	 m_nMessageMax = 0;
	public static List<LaidesPrize>m_PrizeCenter = new List<LaidesPrize>();
	public static int	 m_nPrizeMax = 0;
	/// <summary>
	/// The current outfit: IsUsed, GetAvtInfo and ModifyAvtInfo read or write its slot IDs.
	/// </summary>
	public static AvtData m_Avt = new AvtData();
	public static List<DailyAttendPrize> m_SevenDayPrize = new List<DailyAttendPrize>();
	public static int 	 m_nSevenDaySign = -1;
	public static List<MonthPrizeWindow.MonthPrize> m_MonthPrize = new List<MonthPrizeWindow.MonthPrize>();
	/// <summary>
	/// Keyed by the first comma field of each offset line; a later line with the same key
	/// overwrites the earlier one.
	/// </summary>
	private Dictionary<string,ClothingOffset> m_Offset_Data = new Dictionary<string,ClothingOffset>();
	private List<string>   m_BundleName = new List<string>();
	private Dictionary<string,AssetBundle> m_Bundle = new Dictionary<string, AssetBundle>();
	
	/// <summary>
	/// Filled by InitActorName with IDs 1 to 30 and 100 to 110, several of them mapped to empty
	/// strings.
	/// </summary>
	private static Dictionary<int,String> m_ActorName = new Dictionary<int, string>();

	private static GameData pInit = null;

	/// <summary>
	/// 动态加载UI外观Atlas
	/// </summary>
	void Awake()
	{
		// Assigned before the update check, so GetInit returns this instance even when the scene
		// is about to be switched.
		pInit = this;
		// When CommonData.bIsUpdate is false, scene index 1 is loaded and no load is requested, so
		// this instance keeps null atlases and an empty offset table.
		if(!CommonData.bIsUpdate){
			Application.LoadLevel(1);
			return;
		}
		InitAtlas();
	}

	/// <summary>
	/// Returns the cached instance, or searches for the object tagged GameData when Awake has not
	/// yet run; that object must exist and carry a GameData component, otherwise GetComponent is
	/// called on null and throws.
	/// </summary>
	public static GameData GetInit()
	{
		if(pInit == null)
			pInit = GameObject.FindWithTag("GameData").GetComponent<GameData>();
		return pInit;
	}

	/// <summary>
	/// 动态加载UI外观Atlas
	/// </summary>
	private void InitAtlas()
	{
		// Each request hands its result to a delegate that only stores it, so nothing here waits
		// and each field stays null until its own callback has run.
		DownloadManager.GetInit().LoadTextAsset("OffsetFile", delegate(TextAsset ta)
		{
			m_Offset_File = ta;
			// Parsing happens inside the callback because the text only exists once the load has
			// delivered it.
			Parse_Offset_Data();
		});
		
		// The asset names passed here decide which atlas each slot field receives;
		// GetClothingAtlas later picks the field by slot, so a name and field must be kept paired.
		DownloadManager.GetInit().LoadAtlas("Icon-Coat-Atlas", delegate(UIAtlas ua){
			m_Coat_Atlas = ua;
		});
		DownloadManager.GetInit().LoadAtlas("Icon-Up-Dress-Atlas", delegate(UIAtlas ua){
			m_UpDress_Atlas = ua;
		});
		DownloadManager.GetInit().LoadAtlas("Icon-Down-Dress-Atlas", delegate(UIAtlas ua){
			m_DownDress_Atlas = ua;
		});
		DownloadManager.GetInit().LoadAtlas("Icon-One-Piece-Dress-Atlas", delegate(UIAtlas ua){
			m_OnePieceDress_Atlas = ua;
		});
		DownloadManager.GetInit().LoadAtlas("Icon-Hair-Atlas", delegate(UIAtlas ua){
			m_Hair_Atlas = ua;
		});
		DownloadManager.GetInit().LoadAtlas("Icon-Stocking-Atlas", delegate(UIAtlas ua){
			m_Stocking_Atlas = ua;
		});
		DownloadManager.GetInit().LoadAtlas("Icon-Shoes-Atlas", delegate(UIAtlas ua){
			m_Shoes_Atlas = ua;
		});
		DownloadManager.GetInit().LoadAtlas("Icon-Material-Atlas", delegate(UIAtlas ua){
			m_Material_Atlas = ua;
		});
		DownloadManager.GetInit().LoadAtlas("Icon-Street-Atlas", delegate(UIAtlas ua){
			m_Street_Atlas = ua;
		});
		DownloadManager.GetInit().LoadAtlas("Icon-Deck-Head-Atlas", delegate(UIAtlas ua){
			m_Deck_Head_Atlas = ua;
		});
		DownloadManager.GetInit().LoadAtlas("Icon-Deck-Ear-Atlas", delegate(UIAtlas ua){
			m_Deck_Ear_Atlas = ua;
		});
		DownloadManager.GetInit().LoadAtlas("Icon-Deck-Neck-Atlas", delegate(UIAtlas ua){
			m_Deck_Neck_Atlas = ua;
		});
		DownloadManager.GetInit().LoadAtlas("Icon-Deck-Hand-Atlas", delegate(UIAtlas ua){
			m_Deck_Hand_Atlas = ua;
		});
		DownloadManager.GetInit().LoadAtlas("Icon-Deck-Middle-Atlas", delegate(UIAtlas ua){
			m_Deck_Middle_Atlas = ua;
		});
		DownloadManager.GetInit().LoadAtlas("Icon-Deck-Leg-Atlas", delegate(UIAtlas ua){
			m_Deck_Leg_Atlas = ua;
		});
		DownloadManager.GetInit().LoadAtlas("Icon-Deck-Other-Atlas", delegate(UIAtlas ua){
			m_Deck_Other_Atlas = ua;
		});
		DownloadManager.GetInit().LoadAtlas("Icon-Deck-Bag-Atlas", delegate(UIAtlas ua){
			m_Deck_Bag_Atlas = ua;
		});
	}

	/// <summary>
	/// Returns null until the Icon-Material-Atlas callback has run.
	/// </summary>
	public UIAtlas GetMaterialAtlas()
	{
		return m_Material_Atlas;
	}

	/// <summary>
	/// Use this for initialization
	/// </summary>
	void Start ()
	{
		//禁止手机休眠
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Pushes the first timed event out: if Start runs at t = 2, the field becomes 12 and
		// Updata_TimeEvent first resets it once Time.time passes 22.
		m_ftLastTimeEventTime = Time.time + 10.0f;

		
		// Filled before the start window is activated, so the name table is in place before that
		// window is activated and sent Reset.
		InitActorName();
		Base.RegisterAllAction();
		// Needs an object tagged UI carrying a Base component; without one the next two lines
		// dereference null and throw.
		GameObject m_UI = GameObject.FindWithTag("UI");
		m_UI.GetComponent<Base>().m_StartWindow.SetActive(true);
		// DontRequireReceiver makes Unity skip silently when no component has a Reset method,
		// instead of logging an error.
		m_UI.GetComponent<Base>().m_StartWindow.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
		// Sends BGM_Play with argument 1 to every component on the main camera; a camera without
		// that method is ignored.
		Camera.main.SendMessage("BGM_Play", 1, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Update is called once per frame
	/// </summary>
	void Update ()
	{
		Updata_TimeEvent();
	}
	
	/// <summary>
	/// Writes into the static table by indexer, so calling it again simply overwrites the same keys
	/// instead of failing on duplicates.
	/// </summary>
	private void InitActorName()
	{
		//character_index
		m_ActorName[1] = "米娜";
		m_ActorName[2] = "贝露";
		m_ActorName[3] = "依依";
		m_ActorName[4] = "灰姑娘";
		m_ActorName[5] = "小蕊";
		m_ActorName[6] = "王后";
		m_ActorName[7] = "白雪公主";
		m_ActorName[8] = "魔镜";
		m_ActorName[9] = "骑士";
		m_ActorName[10] = "旁白";
		m_ActorName[11] = "？？？";
		m_ActorName[12] = "同学";
		m_ActorName[13] = "店长";
		m_ActorName[14] = "陆彦";
		m_ActorName[15] = "福卷";
		m_ActorName[16] = "侍卫1";
		m_ActorName[17] = "侍卫2";
		m_ActorName[18] = "安雅";
		m_ActorName[19] = String.Empty;
		m_ActorName[20] = String.Empty;
		m_ActorName[21] = String.Empty;
		m_ActorName[22] = String.Empty;
		m_ActorName[23] = String.Empty;
		m_ActorName[24] = String.Empty;
		m_ActorName[25] = String.Empty;
		m_ActorName[26] = String.Empty;
		m_ActorName[27] = String.Empty;
		m_ActorName[28] = String.Empty;
		m_ActorName[29] = String.Empty;
		m_ActorName[30] = String.Empty;
		//maotai_index
		m_ActorName[100] = "魔水晶碎片";
		m_ActorName[101] = "水晶鞋";
		m_ActorName[102] = "王后的苹果";
		m_ActorName[103] = "水晶手链";
		m_ActorName[104] = "黑暗料理";
		m_ActorName[105] = "暗黑胡萝卜";
		m_ActorName[106] = String.Empty;
		m_ActorName[107] = String.Empty;
		m_ActorName[108] = String.Empty;
		m_ActorName[109] = String.Empty;
		m_ActorName[110] = String.Empty;
	}
	
	/// <summary>
	/// IDs missing from the table return String.Empty, the same value as the empty entries, so a
	/// caller cannot tell the two apart; for example 50 and 19 both give an empty string.
	/// </summary>
	public static string GetActorName(int nID)
	{
		string _Name = String.Empty;
		if(m_ActorName.ContainsKey(nID)){
			_Name = m_ActorName[nID];
		}
		return _Name;
	}

	/// <summary>
	/// With the stored time at 12, a frame at t = 22.1 resets it to 22.1, and the next reset waits
	/// until Time.time passes 32.1.
	/// </summary>
	private void Updata_TimeEvent()
	{
		if(m_ftLastTimeEventTime + 10.0f < Time.time)
		{
			m_ftLastTimeEventTime = Time.time;
		}
	}
	
	/// <summary>
	/// 解析 服装偏移数据
	/// </summary>
	private void Parse_Offset_Data()
	{
		// Each line is expected as name,left,top,width,height; for example "abc,10,20,64,128" maps
		// "abc" to left 10, top 20, width 64, height 128.
		string szFileData = m_Offset_File.text;

		// RemoveEmptyEntries drops blank lines; a trailing carriage return from CRLF text stays on
		// the height field, which Convert.ToInt32 accepts because surrounding whitespace is
		// allowed.
		string[] tmpStrList = szFileData.Split(new char[]{'\n'},StringSplitOptions.RemoveEmptyEntries);
		for(int i = 0;i < tmpStrList.Length;++i)
		{
			// Empty fields are removed too, so "abc,,10,20,64,128" still yields five fields; a
			// line left with fewer than five throws IndexOutOfRangeException, and a non-numeric
			// value throws FormatException, stopping the whole parse.
			string[] tmpData = tmpStrList[i].Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
			ClothingOffset data = new ClothingOffset();
			data.nLeft = Convert.ToInt32(tmpData[1]);
			data.nTop = Convert.ToInt32(tmpData[2]);
			data.nWidth = Convert.ToInt32(tmpData[3]);
			data.nHeight = Convert.ToInt32(tmpData[4]);
			// Indexer assignment, so a repeated name keeps only the values from its last line.
			m_Offset_Data[tmpData[0]] = data;
		}
	}
	
	/// <summary>
	/// An unknown name, or any name asked before the offset file has loaded, yields a newly
	/// constructed ClothingOffset rather than null.
	/// </summary>
	public ClothingOffset GetClothingOffset(string strName)
	{
		ClothingOffset tmp = new ClothingOffset();
		if(m_Offset_Data.ContainsKey(strName)){
			tmp = m_Offset_Data[strName];
		}
		return tmp;
	}

	/// <summary>
	/// Compares nID against the fifteen slot IDs of m_Avt, from coat to bag; the eye, mouth and
	/// tattoo IDs are not checked.
	/// </summary>
	public static bool IsUsed(int nID)
	{
		if(nID == m_Avt.nCoat_ID){ return true; }
		if(nID == m_Avt.nUpDress_ID){ return true; }
		if(nID == m_Avt.nDownDress_ID){ return true; }
		if(nID == m_Avt.nOnePieceDress_ID){ return true; }
		if(nID == m_Avt.nHair_ID){ return true; }
		if(nID == m_Avt.nStocking_ID){ return true; }
		if(nID == m_Avt.nShoes_ID){ return true; }
		if(nID == m_Avt.nDeck_Head_ID){ return true; }
		if(nID == m_Avt.nDeck_Ear_ID){ return true; }
		if(nID == m_Avt.nDeck_Neck_ID){ return true; }
		if(nID == m_Avt.nDeck_Hand_ID){ return true; }
		if(nID == m_Avt.nDeck_Middle_ID){ return true; }
		if(nID == m_Avt.nDeck_Leg_ID){ return true; }
		if(nID == m_Avt.nDeck_Other_ID){ return true; }
		if(nID == m_Avt.nDeck_Bag_ID){ return true; }
		return false;
	}

	/// <summary>
	/// Any part value outside the fifteen listed cases returns 0.
	/// </summary>
	public static int GetAvtInfo(AttireTle.EAvtPart ePart)
	{
		switch(ePart)
		{
		case AttireTle.EAvtPart.OVERCOAT:
			return m_Avt.nCoat_ID;
		case AttireTle.EAvtPart.CLOTH:
			return m_Avt.nUpDress_ID;
		case AttireTle.EAvtPart.PANTS:
			return m_Avt.nDownDress_ID;
		case AttireTle.EAvtPart.DRESS:
			return m_Avt.nOnePieceDress_ID;
		case AttireTle.EAvtPart.HAIRFRONT:
			return m_Avt.nHair_ID;
		case AttireTle.EAvtPart.SOCKS:
			return m_Avt.nStocking_ID;
		case AttireTle.EAvtPart.SHOOES:
			return m_Avt.nShoes_ID;
		case AttireTle.EAvtPart.HEADDRESS:
			return m_Avt.nDeck_Head_ID;
		case AttireTle.EAvtPart.NECKLACE:
			return m_Avt.nDeck_Neck_ID;
		case AttireTle.EAvtPart.EARRINGS:
			return m_Avt.nDeck_Ear_ID;
		case AttireTle.EAvtPart.BRACELET:
			return m_Avt.nDeck_Hand_ID;
		case AttireTle.EAvtPart.WAISTDEC:
			return m_Avt.nDeck_Middle_ID;
		case AttireTle.EAvtPart.ANKLET:
			return m_Avt.nDeck_Leg_ID;
		case AttireTle.EAvtPart.SPECIAL:
			return m_Avt.nDeck_Other_ID;
		case AttireTle.EAvtPart.BAG:
			return m_Avt.nDeck_Bag_ID;
		}
		return 0;
	}
	
	/// <summary>
	/// Writes the shared static outfit, so every later reader of m_Avt sees the change; part values
	/// outside the listed cases leave it untouched, and nID is stored without checking that it
	/// belongs to that part.
	/// </summary>
	public static void ModifyAvtInfo(AttireTle.EAvtPart ePart,int nID)
	{
		switch(ePart)
		{
		case AttireTle.EAvtPart.OVERCOAT:
			m_Avt.nCoat_ID = nID;
			break;
		case AttireTle.EAvtPart.CLOTH:
			m_Avt.nUpDress_ID = nID;
			break;
		case AttireTle.EAvtPart.PANTS:
			m_Avt.nDownDress_ID = nID;
			break;
		case AttireTle.EAvtPart.DRESS:
			m_Avt.nOnePieceDress_ID = nID;
			break;
		case AttireTle.EAvtPart.HAIRFRONT:
			m_Avt.nHair_ID = nID;
			break;
		case AttireTle.EAvtPart.SOCKS:
			m_Avt.nStocking_ID = nID;
			break;
		case AttireTle.EAvtPart.SHOOES:
			m_Avt.nShoes_ID = nID;
			break;
		case AttireTle.EAvtPart.HEADDRESS:
			m_Avt.nDeck_Head_ID = nID;
			break;
		case AttireTle.EAvtPart.NECKLACE:
			m_Avt.nDeck_Neck_ID = nID;
			break;
		case AttireTle.EAvtPart.EARRINGS:
			m_Avt.nDeck_Ear_ID = nID;
			break;
		case AttireTle.EAvtPart.BRACELET:
			m_Avt.nDeck_Hand_ID = nID;
			break;
		case AttireTle.EAvtPart.WAISTDEC:
			m_Avt.nDeck_Middle_ID = nID;
			break;
		case AttireTle.EAvtPart.ANKLET:
			m_Avt.nDeck_Leg_ID = nID;
			break;
		case AttireTle.EAvtPart.SPECIAL:
			m_Avt.nDeck_Other_ID = nID;
			break;
		case AttireTle.EAvtPart.BAG:
			m_Avt.nDeck_Bag_ID = nID;
			break;
		}
	}

	/// <summary>
	/// Splits an attire ID into slot and sprite number: the thousands quotient is cast to
	/// AttireTle.EAvtPart and the remainder becomes the sprite suffix, so 2015 gives part value 2
	/// with suffix 15, and 12345 gives part 12 with suffix 345. A part matching no case leaves
	/// atlasObj null and strName empty; a matched slot whose atlas has not loaded yields a valid
	/// name with a null atlas.
	/// </summary>
	public void GetClothingAtlas(int nID, out UIAtlas atlasObj, out string strName)
	{
		atlasObj = null;
		strName = String.Empty;
		// Integer division truncates toward zero, so IDs below 1000 give part value 0 and negative
		// IDs give zero or negative values.
		AttireTle.EAvtPart ePart = (AttireTle.EAvtPart)(nID/1000);
		// Reassigning the parameter means only the remainder is used below; the original ID is not
		// kept.
		nID = nID % 1000;
		switch(ePart)
		{
		case AttireTle.EAvtPart.OVERCOAT:
			atlasObj = m_Coat_Atlas;
			strName = String.Format("coat-{0}",nID);
			break;
		case AttireTle.EAvtPart.CLOTH:
			atlasObj = m_UpDress_Atlas;
			strName = String.Format("up-dress-{0}",nID);
			break;
		case AttireTle.EAvtPart.PANTS:
			atlasObj = m_DownDress_Atlas;
			strName = String.Format("down-dress-{0}",nID);
			break;
		case AttireTle.EAvtPart.DRESS:
			atlasObj = m_OnePieceDress_Atlas;
			strName = String.Format("one-piece-dress-{0}",nID);
			break;
		case AttireTle.EAvtPart.HAIRFRONT:
			atlasObj = m_Hair_Atlas;
			strName = String.Format("hair-{0}",nID);
			break;
		case AttireTle.EAvtPart.SOCKS:
			atlasObj = m_Stocking_Atlas;
			strName = String.Format("stocking-{0}",nID);
			break;
		case AttireTle.EAvtPart.SHOOES:
			atlasObj = m_Shoes_Atlas;
			strName = String.Format("shoes-{0}",nID);
			break;
		case AttireTle.EAvtPart.HEADDRESS:
			atlasObj = m_Deck_Head_Atlas;
			strName = String.Format("deck-head-{0}",nID);
			break;
		case AttireTle.EAvtPart.NECKLACE:
			atlasObj = m_Deck_Neck_Atlas;
			strName = String.Format("deck-neck-{0}",nID);
			break;
		case AttireTle.EAvtPart.EARRINGS:
			atlasObj = m_Deck_Ear_Atlas;
			strName = String.Format("deck-ear-{0}",nID);
			break;
		case AttireTle.EAvtPart.BRACELET:
			atlasObj = m_Deck_Hand_Atlas;
			strName = String.Format("deck-hand-{0}",nID);
			break;
		case AttireTle.EAvtPart.WAISTDEC:
			atlasObj = m_Deck_Middle_Atlas;
			strName = String.Format("deck-middle-{0}",nID);
			break;
		case AttireTle.EAvtPart.ANKLET:
			atlasObj = m_Deck_Leg_Atlas;
			strName = String.Format("deck-leg-{0}",nID);
			break;
		case AttireTle.EAvtPart.SPECIAL:
			atlasObj = m_Deck_Other_Atlas;
			strName = String.Format("deck-other-{0}",nID);
			break;
		case AttireTle.EAvtPart.BAG:
			atlasObj = m_Deck_Bag_Atlas;
			strName = String.Format("deck-bag-{0}",nID);
			break;
		}
	}



	/// <summary>
	/// 把一个装扮ID（4000级别的一维数组）数组转整形结构体
	/// </summary>
	public static AvtData ConvertToAvtDataFromArray(List<int> idArray)
	{
		// Each ID is routed to a slot by its thousands quotient and stored whole, unlike
		// GetClothingAtlas which keeps only the remainder. A later ID for the same slot overwrites
		// an earlier one, IDs whose quotient matches no listed part are skipped, and eye, mouth
		// and tattoo are never set, so those fields keep AvtData's defaults.
		AvtData tmpAvtData = new AvtData();
		for(int i = 0; i < idArray.Count; i++)
		{
			AttireTle.EAvtPart ePart = (AttireTle.EAvtPart)(idArray[i]/1000);
			switch(ePart)
			{
			case AttireTle.EAvtPart.OVERCOAT:
				tmpAvtData.nCoat_ID = idArray[i];
				break;
			case AttireTle.EAvtPart.CLOTH:
				tmpAvtData.nUpDress_ID = idArray[i];
				break;
			case AttireTle.EAvtPart.PANTS:
				tmpAvtData.nDownDress_ID = idArray[i];
				break;
			case AttireTle.EAvtPart.DRESS:
				tmpAvtData.nOnePieceDress_ID = idArray[i];
				break;
			case AttireTle.EAvtPart.HAIRFRONT:
				tmpAvtData.nHair_ID = idArray[i];
				break;
			case AttireTle.EAvtPart.SOCKS:
				tmpAvtData.nStocking_ID = idArray[i];
				break;
			case AttireTle.EAvtPart.SHOOES:
				tmpAvtData.nShoes_ID = idArray[i];
				break;
			case AttireTle.EAvtPart.HEADDRESS:
				tmpAvtData.nDeck_Head_ID = idArray[i];
				break;
			case AttireTle.EAvtPart.NECKLACE:
				tmpAvtData.nDeck_Neck_ID = idArray[i];
				break;
			case AttireTle.EAvtPart.EARRINGS:
				tmpAvtData.nDeck_Ear_ID = idArray[i];
				break;
			case AttireTle.EAvtPart.BRACELET:
				tmpAvtData.nDeck_Hand_ID = idArray[i];
				break;
			case AttireTle.EAvtPart.WAISTDEC:
				tmpAvtData.nDeck_Middle_ID = idArray[i];
				break;
			case AttireTle.EAvtPart.ANKLET:
				tmpAvtData.nDeck_Leg_ID = idArray[i];
				break;
			case AttireTle.EAvtPart.SPECIAL:
				tmpAvtData.nDeck_Other_ID = idArray[i];
				break;
			case AttireTle.EAvtPart.BAG:
				tmpAvtData.nDeck_Bag_ID = idArray[i];
				break;
			}
		}
		return tmpAvtData;
	}

	/// <summary>
	/// Writes eighteen comma-separated integers with no trailing comma, in the fixed order hair,
	/// coat, upper, lower, one-piece, stocking, shoes, head, ear, neck, hand, middle, leg, other,
	/// bag, eye, mouth, tattoo; String_To_AvtData reads positions in this same order, so both must
	/// change together.
	/// </summary>
	public static string AvtData_To_String(AvtData avtData)
	{
		String strText = String.Empty;
		strText += avtData.nHair_ID;
		strText += ",";
		strText += avtData.nCoat_ID;
		strText += ",";
		strText += avtData.nUpDress_ID;
		strText += ",";
		strText += avtData.nDownDress_ID;
		strText += ",";
		strText += avtData.nOnePieceDress_ID;
		strText += ",";
		strText += avtData.nStocking_ID;
		strText += ",";
		strText += avtData.nShoes_ID;
		strText += ",";
		strText += avtData.nDeck_Head_ID;
		strText += ",";
		strText += avtData.nDeck_Ear_ID;
		strText += ",";
		strText += avtData.nDeck_Neck_ID;
		strText += ",";
		strText += avtData.nDeck_Hand_ID;
		strText += ",";
		strText += avtData.nDeck_Middle_ID;
		strText += ",";
		strText += avtData.nDeck_Leg_ID;
		strText += ",";
		strText += avtData.nDeck_Other_ID;
		strText += ",";
		strText += avtData.nDeck_Bag_ID;
		strText += ",";
		strText += avtData.nEye_ID;
		strText += ",";
		strText += avtData.nMouth_ID;
		strText += ",";
		strText += avtData.nTattoo_ID;
		return strText;
	}
	
	/// <summary>
	/// With eighteen or more fields, values are read by position in AvtData_To_String's order and
	/// any extras are ignored. With fewer, each field is treated as a self-describing attire ID and
	/// routed by ConvertToAvtDataFromArray, so "3005,1002" sets only the slots for part values 3
	/// and 1, and eye, mouth and tattoo stay unset.
	/// </summary>
	public static AvtData String_To_AvtData(string strText)
	{
		AvtData tmpAvtData = new AvtData();
		// Empty fields are dropped, so "1,,2" counts as two values and shifts later positions; a
		// string of only commas gives zero fields and, through the short path, a default AvtData.
		string[] StrData = strText.Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
		if(StrData.Length < 18)
		{
			DebugLogManager.Log("String_To_AvtData 字符串数量少于 18");
			List<int> idArray = new List<int>();
			for(int i = 0;i < StrData.Length; i++)
			{
				idArray.Add(Convert.ToInt32(StrData[i]));
			}
			return ConvertToAvtDataFromArray(idArray);
		}
		
		tmpAvtData.nHair_ID = Convert.ToInt32(StrData[0]);
		tmpAvtData.nCoat_ID = Convert.ToInt32(StrData[1]);
		tmpAvtData.nUpDress_ID = Convert.ToInt32(StrData[2]);
		tmpAvtData.nDownDress_ID = Convert.ToInt32(StrData[3]);
		tmpAvtData.nOnePieceDress_ID = Convert.ToInt32(StrData[4]);
		tmpAvtData.nStocking_ID = Convert.ToInt32(StrData[5]);
		tmpAvtData.nShoes_ID = Convert.ToInt32(StrData[6]);
		tmpAvtData.nDeck_Head_ID = Convert.ToInt32(StrData[7]);
		tmpAvtData.nDeck_Ear_ID = Convert.ToInt32(StrData[8]);
		tmpAvtData.nDeck_Neck_ID = Convert.ToInt32(StrData[9]);
		tmpAvtData.nDeck_Hand_ID = Convert.ToInt32(StrData[10]);
		tmpAvtData.nDeck_Middle_ID = Convert.ToInt32(StrData[11]);
		tmpAvtData.nDeck_Leg_ID = Convert.ToInt32(StrData[12]);
		tmpAvtData.nDeck_Other_ID = Convert.ToInt32(StrData[13]);
		tmpAvtData.nDeck_Bag_ID = Convert.ToInt32(StrData[14]);
		tmpAvtData.nEye_ID = Convert.ToInt32(StrData[15]);
		tmpAvtData.nMouth_ID = Convert.ToInt32(StrData[16]);
		tmpAvtData.nTattoo_ID = Convert.ToInt32(StrData[17]);
		return tmpAvtData;
	}

	/// <summary>
	/// 将装扮数据结构体转为积分
	/// </summary>
	public static int AvtData_To_Score(AvtData avtData)
	{
		int nScore = 0;
		List<int> idArray = new List<int>();
		idArray.Add(avtData.nHair_ID);
		idArray.Add(avtData.nCoat_ID);
		idArray.Add(avtData.nUpDress_ID);
		idArray.Add(avtData.nDownDress_ID);
		idArray.Add(avtData.nOnePieceDress_ID);
		idArray.Add(avtData.nStocking_ID);
		idArray.Add(avtData.nShoes_ID);
		idArray.Add(avtData.nDeck_Head_ID);
		idArray.Add(avtData.nDeck_Ear_ID);
		idArray.Add(avtData.nDeck_Neck_ID);
		idArray.Add(avtData.nDeck_Hand_ID);
		idArray.Add(avtData.nDeck_Middle_ID);
		idArray.Add(avtData.nDeck_Leg_ID);
		idArray.Add(avtData.nDeck_Other_ID);
		idArray.Add(avtData.nDeck_Bag_ID);
		for(int i = 0;i < idArray.Count;++i)
		{
			if(idArray[i] > 0){
				AttireTle aTmp = Singleton<AttireTleHelper>.InStance().FindAttireTle(idArray[i]);
				if(aTmp != null){
					nScore += aTmp.nCMark;
				}
			}
		}
		return nScore;
	}
	
	/// <summary>
	/// 把一个装扮ID数组按照大类分类
	/// </summary>
	/// <param name='inputList'>
	/// Input list.
	/// </param>
	public static List<int> AttireID_Taxis(List<int> inputList)
	{
		List<int> TaxisList = new List<int>();
		for(int i = 0;i < inputList.Count;++i){
			if(inputList[i] >= 1000 && inputList[i] < 2000){TaxisList.Add(inputList[i]);}
		}
		for(int i = 0;i < inputList.Count;++i){
			if(inputList[i] >= 2000 && inputList[i] < 3000){TaxisList.Add(inputList[i]);}
		}
		for(int i = 0;i < inputList.Count;++i){
			if(inputList[i] >= 3000 && inputList[i] < 4000){TaxisList.Add(inputList[i]);}
		}
		for(int i = 0;i < inputList.Count;++i){
			if(inputList[i] >= 7000 && inputList[i] < 8000){TaxisList.Add(inputList[i]);}
		}
		for(int i = 0;i < inputList.Count;++i){
			if(inputList[i] >= 4000 && inputList[i] < 5000){TaxisList.Add(inputList[i]);}
		}
		for(int i = 0;i < inputList.Count;++i){
			if(inputList[i] >= 5000 && inputList[i] < 6000){TaxisList.Add(inputList[i]);}
		}
		for(int i = 0;i < inputList.Count;++i){
			if(inputList[i] >= 6000 && inputList[i] < 7000){TaxisList.Add(inputList[i]);}
		}
		for(int i = 0;i < inputList.Count;++i){
			if(inputList[i] >= 8000 && inputList[i] < 9000){TaxisList.Add(inputList[i]);}
		}
		for(int i = 0;i < inputList.Count;++i){
			if(inputList[i] >= 9000 && inputList[i] < 10000){TaxisList.Add(inputList[i]);}
		}
		for(int i = 0;i < inputList.Count;++i){
			if(inputList[i] >= 10000 && inputList[i] < 11000){TaxisList.Add(inputList[i]);}
		}
		for(int i = 0;i < inputList.Count;++i){
			if(inputList[i] >= 11000 && inputList[i] < 12000){TaxisList.Add(inputList[i]);}
		}
		for(int i = 0;i < inputList.Count;++i){
			if(inputList[i] >= 12000 && inputList[i] < 13000){TaxisList.Add(inputList[i]);}
		}
		for(int i = 0;i < inputList.Count;++i){
			if(inputList[i] >= 13000 && inputList[i] < 14000){TaxisList.Add(inputList[i]);}
		}
		for(int i = 0;i < inputList.Count;++i){
			if(inputList[i] >= 14000 && inputList[i] < 15000){TaxisList.Add(inputList[i]);}
		}
		for(int i = 0;i < inputList.Count;++i){
			if(inputList[i] >= 15000 && inputList[i] < 16000){TaxisList.Add(inputList[i]);}
		}
		return TaxisList;
	}

	/// <summary>
	/// Activates the item window and sends it one Item_Get built from the item's high and low
	/// parts: money, gem and power put the amount from the high part with ID 0, while material and
	/// attire take the ID from the high part and the count from the low part. Item types not listed
	/// show nothing.
	/// </summary>
	public static void ShowItemGet(ItemDesc item)
	{
		switch((EGameItemType)item.type)
		{
		case EGameItemType.EITEM_TYPE_MONEY:
			GetItemWindow.Item_Get _Gold = new GetItemWindow.Item_Get();
			_Gold.eType = GetItemWindow.EItemType.Gold;
			_Gold.nID = 0;
			_Gold.nNum = item.GetHLex();
			Base.GetInit().m_GetItemWindow.SetActive(true);
			Base.GetInit().m_GetItemWindow.SendMessage("Add",_Gold,SendMessageOptions.DontRequireReceiver);
			break;
		case EGameItemType.EITEM_TYPE_GEM:
			GetItemWindow.Item_Get _Gem = new GetItemWindow.Item_Get();
			_Gem.eType = GetItemWindow.EItemType.Gem;
			_Gem.nID = 0;
			_Gem.nNum = item.GetHLex();
			Base.GetInit().m_GetItemWindow.SetActive(true);
			Base.GetInit().m_GetItemWindow.SendMessage("Add",_Gem,SendMessageOptions.DontRequireReceiver);
			break;
		case EGameItemType.EITEM_TYPE_MATERIAL:
			GetItemWindow.Item_Get _Material = new GetItemWindow.Item_Get();
			_Material.eType = GetItemWindow.EItemType.Materials;
			_Material.nID = item.GetHLex();
			_Material.nNum = item.GetLLex();
			Base.GetInit().m_GetItemWindow.SetActive(true);
			Base.GetInit().m_GetItemWindow.SendMessage("Add",_Material,SendMessageOptions.DontRequireReceiver);
			break;
		case EGameItemType.EITEM_TYPE_ATTIRE:
			// An attire item with high part 0 returns before the window is activated, so nothing
			// is shown for it.
			if(item.GetHLex() == 0){
				return;
			}
			GetItemWindow.Item_Get _Attire = new GetItemWindow.Item_Get();
			_Attire.eType = GetItemWindow.EItemType.Attire;
			_Attire.nID = item.GetHLex();
			_Attire.nNum = item.GetLLex();
			Base.GetInit().m_GetItemWindow.SetActive(true);
			Base.GetInit().m_GetItemWindow.SendMessage("Add",_Attire,SendMessageOptions.DontRequireReceiver);
			break;
		case EGameItemType.EITEM_TYPE_POWER:
			GetItemWindow.Item_Get _Power = new GetItemWindow.Item_Get();
			_Power.eType = GetItemWindow.EItemType.Power;
			_Power.nID = 0;
			_Power.nNum = item.GetHLex();
			Base.GetInit().m_GetItemWindow.SetActive(true);
			Base.GetInit().m_GetItemWindow.SendMessage("Add",_Power,SendMessageOptions.DontRequireReceiver);
			break;
		}
	}
	
	/// <summary>
	/// Maps a result code to a message, activates the confirm window with it, logs it and reports a
	/// StatAgent event keyed by the numeric code and enum name. ENotice_OK,
	/// ENotice_PrizeCenter_NoPrize and ENotice_HeartArena_NoLadies only log and return, producing
	/// neither popup nor stat event.
	/// </summary>
	public static void ShowNotice(int result)
	{
		string strNotice = String.Empty;
		switch((Notice)result)
		{
		case Notice.ENotice_Activities_NotAtTime:
			strNotice = "活动时间未到";
			break;
		case Notice.ENotice_Store_InvalidIID:
			strNotice = "非法的商城物品索引ID";
			break;
		case Notice.ENotice_Heart_InvalidOpt:
			strNotice = "非法操作";
			break;
		case Notice.ENotice_Heart_AreaBusy:
			strNotice = "竞技繁忙,稍后再试";
			break;
		case Notice.ENotice_Heart_SearchFailed:
			strNotice = "很抱歉，没有搜寻到有资格做你对手的小伙伴，请继续寻找。";
			break;
		case Notice.ENotice_Heart_InvalidToken:
			strNotice = "非法的通行令牌";
			break;
		case Notice.ENotice_Heart_NoArena:
			strNotice = "超时，比赛已结束。";
			break;
		case Notice.ENotice_Heart_InvalidMinPrizeScore:
			strNotice = "领奖未达到要求最低连胜";
			break;
		case Notice.ENotice_Heart_StillAlive:
			strNotice = "系统繁忙，请等待。";
			break;
		case Notice.ENotice_Heart_MustAlive:
			strNotice = "玩家需要复活";
			break;

		case Notice.ENotice_InviteCode_UseTooMuch:
			strNotice = "邀请码已达最大使用次数";
			break;
		case Notice.ENotice_InviteCode_Invalid:
			strNotice = "邀请码无效";
			break;
		case Notice.ENotice_InviteCode_MustOther:
			strNotice = "不能使用自己的邀请码";
			break;
		case Notice.ENotice_InviteCode_UseTooMore:
			strNotice = "使用邀请码次数已达到上限";
			break;
		case Notice.ENotice_InviteCode_RepeatUse:
			strNotice = "不能重复使用邀请码";
			break;
		case Notice.ENotice_DailyExchange_InvalidTheme:
			strNotice = "兑换主题数据已过期";
			break;
		case Notice.ENotice_DailyExchange_HashChanged:
			strNotice = "今日已兑换";
			break;
		case Notice.ENotice_Challenge_NoFreePt:
			strNotice = "今天的挑战次数用完了";
			break;
		case Notice.ENotice_OfflineShop_NotPrizeTime:
			strNotice = "还没到领取的时间哦～～";
			break;
		case Notice.ENotice_NotEnoughtGold:
			strNotice = "金币不足";
			break;
		case Notice.ENotice_NotEnoughGems:
			strNotice = "宝石不够了";
			break;
        case Notice.ENotice_NotEnoughPower:
                strNotice = "没有体力了，休息一下～～";
                break;
        case Notice.ENotice_NotEnoughStar:
                strNotice = "星星素材没有了～～";
                break;
		case Notice.ENotice_ChalleageMustSetAvts:
			strNotice = "挑战前必须先设置自己的装扮";
			break;
		case Notice.ENotice_OK:
			Debug.Log("ENotice_OK");
			return;
		case Notice.ENotice_PrizeCenter_NoPrize:
			Debug.Log("奖励中心无数据");
			return;
		case Notice.ENotice_HeartArena_NoLadies:
			Debug.Log((Notice)result);
			return;
		case Notice.ENotice_ExchangeCode_TypeOnlyOncePLady:
			strNotice = "这个兑换码只能用一次哦～";
			break;
		case Notice.ENotice_ExchangeCode_TypeInvalid:
			strNotice = "此兑换码无效";
			break;
		case Notice.ENotice_Failed:
				strNotice = "操作失败";
				break;
		// Unlisted codes still produce a popup; the enum's ToString appends the member name, or
		// the bare number when the value has no member.
		default:
			strNotice = "数据异常！ " + (Notice)result;
			break;
		}
		Base.GetInit().m_ConfirmWindow.SetActive(true);
		Base.GetInit().m_ConfirmWindow.SendMessage("Reset", strNotice, SendMessageOptions.DontRequireReceiver);
		UnityEngine.Debug.Log(strNotice);
		// Reached by every code that is not returned early, including the default case.
		StatAgent.onEvent(result.ToString(), ((Notice)result).ToString(), 1);	//设置当前异常类型
	}

	/// <summary>
	/// The OpResult's numeric value is reinterpreted as a Notice member, so both enums go through
	/// the same switch.
	/// </summary>
	public static void ShowNotice(OpResult result)
	{
		ShowNotice((int)result);
	}

	/// <summary>
	/// 关卡编号转关卡池编号
	/// </summary>
	public static int MissionID_To_MissionPointID(int nMissionID)
	{
		List<int> idKeys = new List<int>(Singleton<MapHelper>.InStance().mMapPointsCollection.Keys);
		for(int i = 0;i < idKeys.Count;i++)
		{
			if(nMissionID == Singleton<MapHelper>.InStance().mMapPointsCollection[idKeys[i]].nMissionID)
			{
				return Singleton<MapHelper>.InStance().mMapPointsCollection[idKeys[i]].nID;
			}
		}
		return 0;
	}

	/// <summary>
	/// Rebuilds map progress from the recorded mission scores: it clears every map's isActive and
	/// nPassEva, counts per map the missions graded lv_normal or better, and marks active every map
	/// holding any recorded mission. It then takes the highest mission ID graded lv_good or better
	/// and sets nMaxActivePoint from its point, possibly unlocking the next map.
	/// </summary>
	public static void Dispose_MissionData()
	{
		List<int> idKeys = new List<int>(Singleton<PlayerMissionHelper>.InStance().mMapMissionStatus.Keys);
		List<int> mapIDKeys = new List<int>(Singleton<MapHelper>.InStance().mMapTleCollection.Keys);
		for(int j = 0;j < mapIDKeys.Count;++j){
			// Clearing first keeps repeated calls from piling up nPassEva counts.
			Singleton<MapHelper>.InStance().mMapTleCollection[mapIDKeys[j]].isActive = 0;
			Singleton<MapHelper>.InStance().mMapTleCollection[mapIDKeys[j]].nPassEva = 0;
		}
		for(int i = 0;i < idKeys.Count;i++){
			int nScore = Singleton<PlayerMissionHelper>.InStance().mMapMissionStatus[idKeys[i]].score;
			EMissionEvaLV eLV = Common.MissionEvaLvByScore(nScore);
			// Only missions graded lv_normal or above add to their map's count; missions with no
			// matching point, or whose map is missing from the collection, are skipped.
			if(eLV >= EMissionEvaLV.lv_normal){
				int t_MissionPonitID = MissionID_To_MissionPointID(idKeys[i]);
				MissionPoint t_MissionPonit = Singleton<MapHelper>.InStance().FindMapMissionPoint(t_MissionPonitID);
				if(t_MissionPonit != null){
					if(Singleton<MapHelper>.InStance().mMapTleCollection.ContainsKey(t_MissionPonit.nMap)){
						Singleton<MapHelper>.InStance().mMapTleCollection[t_MissionPonit.nMap].nPassEva ++;
					}
				}
			}
		}
		
		// Any mission with a status entry activates its map regardless of score.
		for(int i = 0;i < idKeys.Count;i++){
			int t_MissionPonitID = MissionID_To_MissionPointID(idKeys[i]);
			MissionPoint t_MissionPonit = Singleton<MapHelper>.InStance().FindMapMissionPoint(t_MissionPonitID);
			if(t_MissionPonit != null){
				if(Singleton<MapHelper>.InStance().mMapTleCollection.ContainsKey(t_MissionPonit.nMap)){
					Singleton<MapHelper>.InStance().mMapTleCollection[t_MissionPonit.nMap].isActive = 1;
				}
			}
		}
		// Starting value: when no mission reaches lv_good, tmpIdent stays -1, its point lookup
		// gets 0, and nMaxActivePoint stays 1 unless a point is found for that ID.
		Singleton<PlayerHelper>.InStance().nMaxActivePoint = 1;
		int tmpIdent = -1;
		for(int i = 0;i < idKeys.Count;i++){
			int nScore = Singleton<PlayerMissionHelper>.InStance().mMapMissionStatus[idKeys[i]].score;
			EMissionEvaLV eLV = Common.MissionEvaLvByScore(nScore);
			// Keeps the largest mission ID graded lv_good or better, so progress follows ID order
			// rather than play order.
			if(eLV >= EMissionEvaLV.lv_good && tmpIdent < idKeys[i]){
				tmpIdent = idKeys[i];
			}
		}
		int t_LastMissionPonitID = MissionID_To_MissionPointID(tmpIdent);
		MissionPoint t_LastMissionPonit = Singleton<MapHelper>.InStance().FindMapMissionPoint(t_LastMissionPonitID);
		if(t_LastMissionPonit != null){
			MissionPoint t_NextPonit = Singleton<MapHelper>.InStance().FindMapMissionPoint(t_LastMissionPonit.nNextPoint);
			if(t_NextPonit != null){
				// If the following point carries no mission, the last cleared point stays the
				// highest active one; otherwise the following point becomes it, so last point 12
				// whose next point 13 has a mission gives 13. If the following point is not found,
				// the value stays 1.
				if(t_NextPonit.nMissionID == 0){
					Singleton<PlayerHelper>.InStance().nMaxActivePoint = (uint)t_LastMissionPonit.nID;
				}else{
					Singleton<PlayerHelper>.InStance().nMaxActivePoint = (uint)t_LastMissionPonit.nNextPoint;
				}
			}
			
			// Unlocks the next map only when this map's count has reached nPassA and the last
			// cleared point is the one just before the map's nLastPoint; with nLastPoint 20, point
			// 19 is required.
			if(Singleton<MapHelper>.InStance().mMapTleCollection.ContainsKey(t_LastMissionPonit.nMap)
			   && Singleton<MapHelper>.InStance().mMapTleCollection[t_LastMissionPonit.nMap].nPassEva >= Singleton<MapHelper>.InStance().mMapTleCollection[t_LastMissionPonit.nMap].nPassA
			   && t_LastMissionPonitID == Singleton<MapHelper>.InStance().mMapTleCollection[t_LastMissionPonit.nMap].nLastPoint - 1){
				int t_NextMapID = Singleton<MapHelper>.InStance().mMapTleCollection[t_LastMissionPonit.nMap].nNextMapID;
				if(Singleton<MapHelper>.InStance().mMapTleCollection.ContainsKey(t_NextMapID)){
					Singleton<MapHelper>.InStance().mMapTleCollection[t_NextMapID].isActive = 1;
					Singleton<PlayerHelper>.InStance().nMaxActivePoint = (uint)(Singleton<MapHelper>.InStance().mMapTleCollection[t_NextMapID].nFirstPoint + 1);//暂时表现每个副本第二关解锁下一个副本
					// Set here only, never cleared in this class.
					m_bShow_MapSwitchFlag = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Closes the table database helper when this component is disabled or destroyed, and only when
	/// GetTleDBHelper returns one.
	/// </summary>
	void OnDisable()
	{
		if(Singleton<DBHelper>.InStance().GetTleDBHelper () != null){
			Singleton<DBHelper>.InStance().GetTleDBHelper().Close();
		}
	}
}
