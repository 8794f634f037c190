/*
 * Builds and dresses a layered 2D avatar under m_PosObj, and is driven mostly by Unity messages
 * sent by name. Setup runs through Reset or CreateAll, which do three things: instantiate the
 * body, face variants and placeholder dress and hair once from Resources; broadcast the saved
 * attire IDs as LoadClothingRes messages; and show placeholders for empty hair or clothing slots.
 * Garments arrive through SetClothingResource, which rebuilds a slot's front and back objects,
 * clears conflicting slots and may tint the piece; DebusClothing and HideAll remove pieces. While
 * m_bWriteAvtData is true, changes are mirrored into GameData, and Update drives eye blinking.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Soul;
public class ClothingManager : MonoBehaviour
{
    /// <summary>
    /// Gate for SetAttireColor. While false, every worn piece keeps the colour its prefab was
    /// authored with, and the depot lookup is never made.
    /// </summary>
    public bool m_bChangeColor;
    /// <summary>
    /// Optional effect object switched by Particle_Show and Particle_Hide. Both methods return
    /// quietly while it is unassigned.
    /// </summary>
    public GameObject m_Particle_Obj;

    /// <summary>
    /// Optional per-slot effect objects that SetClothingResource restarts when a piece of that slot
    /// is put on. Socks and shoes each have two. Headwear, jewellery, waist, anklet and special
    /// slots have none. An unassigned entry is simply skipped.
    /// </summary>
    public GameObject ScoreStarOVERCOAT;
    public GameObject ScoreStarCLOTH;
    public GameObject ScoreStarPANTS;
    public GameObject ScoreStarDRESS;
    public GameObject ScoreStarHAIR;
    public GameObject ScoreStarSOCKS1;
    public GameObject ScoreStarSOCKS2;
    public GameObject ScoreStarSHOOES1;
    public GameObject ScoreStarSHOOES2;
    public GameObject ScoreStarBAG;

    public ClothingManager()
    {
    }

    /// <summary>
    /// Attire and face IDs currently shown. Reset replaces it, and ShowFaceDetail(true) refreshes
    /// the three face IDs. The eye, mouth and tattoo IDs are used directly as indexes into
    /// m_EyeList, m_MouthList and m_TattooList.
    /// </summary>
    private AvtData m_Data = new AvtData ();
    /// <summary>
    /// Shared scale for every created piece. It multiplies both the offset-derived position and
    /// each prefab's local scale, so the whole figure resizes around m_PosObj while the pieces stay
    /// aligned with each other.
    /// </summary>
    public float m_ftScale = 0.385f;
    /// <summary>
    /// Anchor for the figure. Every piece except the background is positioned relative to it and
    /// parented to it, and the show, toScore, toCenter and toLeft animation states are played on
    /// its Animator.
    /// </summary>
    public GameObject m_PosObj;
    private GameObject m_Body_Obj;
    private GameObject m_Eye_Close;
    private GameObject m_BG_Obj;
    /// <summary>
    /// Placeholder dress and hair are created once and kept hidden. InitAttire_Detect shows them
    /// when the matching slots are empty, and the dress-group and hair Change_ methods hide them
    /// again when a real piece arrives.
    /// </summary>
    private GameObject m_Init_Dress_Obj;
    private GameObject m_Init_Hair_Front;
    private GameObject m_Init_Hair_Back;
    /// <summary>
    /// Worn-piece slot objects, null while the slot is empty. Change_ methods destroy and recreate
    /// them, and Debus_ methods destroy them and reset the field to null. A null check anywhere in
    /// the class therefore means nothing is worn in that slot.
    /// </summary>
    private GameObject m_Hair_Back_Obj;
    private GameObject m_Hair_Front_Obj;
    private GameObject m_OnePieceDress_Obj;
    private GameObject m_OnePieceDress_Back_Obj;
    private GameObject m_Coat_Back_Obj;
    private GameObject m_Coat_Front_Obj;
    private GameObject m_UpDress_Obj;
    private GameObject m_UpDress_Back_Obj;
    private GameObject m_DownDress_Obj;
    private GameObject m_DownDress_Back_Obj;
    private GameObject m_Stocking_Obj;
    private GameObject m_Shoes_Obj;
    private GameObject m_Deck_Head_Obj;
    private GameObject m_Deck_Head_Back_Obj;
    private GameObject m_Deck_Ear_Obj;
    private GameObject m_Deck_Neck_Obj;
    private GameObject m_Deck_Hand_Obj;
    private GameObject m_Deck_Hand_Back_Obj;
    private GameObject m_Deck_Middle_Obj;
    private GameObject m_Deck_Leg_Obj;
    private GameObject m_Deck_Other_Obj;
    private GameObject m_Deck_Other_Back_Obj;
    private GameObject m_Deck_Bag_Obj;
    /// <summary>
    /// Index of the background last requested. The starting value -1 means none has been requested
    /// yet, so the first Change_BG call with any non-negative ID always loads.
    /// </summary>
    private int m_nBG_Index = -1;

    /// <summary>
    /// Face variant lists indexed by ID, each holding at most ten entries. After ShowFaceDetail, at
    /// most one entry per list is active.
    /// </summary>
    private List<GameObject> m_EyeList = new List<GameObject> ();
    private List<GameObject> m_MouthList = new List<GameObject> ();
    private List<GameObject> m_TattooList = new List<GameObject> ();

    /// <summary>
    /// Blink timing in seconds. A positive m_ftEyeCloseDuration means a blink is in progress and is
    /// counting down, while -1 means no blink is running. m_ftLastEyeTime is when the last blink
    /// began, and the next blink starts once m_ftEyeInterval more seconds have passed.
    /// </summary>
    private float m_ftEyeInterval = 5.0f;
    private float m_ftEyeCloseDuration = 0.1f;
    private float m_ftLastEyeTime;
    /// <summary>
    /// Cached object tagged GameData. Each create method looks it up on first need and reuses it
    /// afterwards, so only the first lookup pays for the tag search.
    /// </summary>
    private GameObject m_GameData;

    /// <summary>
    /// When true, attire changes and Reset also write into the static GameData avatar record. When
    /// false, only the displayed objects change and GameData is left as it was.
    /// </summary>
    public bool m_bWriteAvtData = true;

    /// <summary>
    /// Tint applied by SetAttireColor. The default is mid-grey at half alpha, which multiplies the
    /// texture darker and makes it semi-transparent.
    /// </summary>
    public Color m_Color = new Color (0.5f,0.5f,0.5f, 0.5f);

    void Update ()
    {
        // Runs the blink cycle every frame. It does nothing until Create_Eye_Close has produced
        // the closed-eye object.
        UpdateEye ();
    }

    void Particle_Show()
    {
        // An unassigned effect reference is ignored rather than raising an error, so the method
        // can be messaged on avatars without an effect.
        if (null == m_Particle_Obj) {
            return;
        }
        m_Particle_Obj.SetActive (true);
    }

    void Particle_Hide()
    {
        if (null == m_Particle_Obj) {
            return;
        }
        m_Particle_Obj.SetActive (false);
    }

    /// <summary>
    /// Two-phase blink. During a blink the countdown drains by frame time, and once it drops below
    /// zero the closed-eye image is hidden and the open eye for m_Data.nEye_ID is shown again.
    /// Otherwise, once the interval has elapsed, a new 0.1 s blink starts and the next interval is
    /// drawn between 3 and 5 s. Example: with the last blink at 10.0 s and an interval of 4, the
    /// next blink starts on the first frame after 14.0 s.
    /// </summary>
    void UpdateEye()
    {
        if (null == m_Eye_Close) {
            return;
        }
            
        // Blink in progress: count down and end it once time runs out. The return keeps a new
        // blink from being scheduled in the same frame.
        if (m_ftEyeCloseDuration > 0) {
            m_ftEyeCloseDuration -= Time.deltaTime;
            if (m_ftEyeCloseDuration < 0) {
                // Parking the value at -1 keeps later frames out of this branch until a new blink
                // sets it positive again.
                m_ftEyeCloseDuration = -1.0f;
                m_Eye_Close.SetActive (false);

                m_EyeList [m_Data.nEye_ID].SetActive (true);
            }
            return;
        }

        // Time.time is seconds since start. The float overload of Random.Range returns a value
        // from 3 to 5 inclusive, so blinks land irregularly rather than on a fixed beat.
        if (m_ftLastEyeTime + m_ftEyeInterval < Time.time) {
            m_ftLastEyeTime = Time.time;
            m_ftEyeInterval = UnityEngine.Random.Range (3.0f,5.0f);

            m_ftEyeCloseDuration = 0.1f;
            m_Eye_Close.SetActive (true);

            // The open eye is hidden so only the closed overlay is visible for the 0.1 s the blink
            // lasts.
            m_EyeList [m_Data.nEye_ID].SetActive (false);
        }
    }


    /// <summary>
    /// Records an attire ID in GameData without creating any object. The part comes from integer
    /// division by 1000, so ID 3025 gives part 3. ID 0 marks an empty slot and is ignored. This
    /// method is reached by name through SendMessage from SetAttire and ChangeClothing.
    /// </summary>
    void LoadClothingRes(int nID)
    {
        if (nID == 0) {
            return;
        }

        AttireTle.EAvtPart nPart = (AttireTle.EAvtPart)(nID / 1000);
        
        // The part's own ID is stored first. The switch below then clears parts that cannot be
        // worn together with it.
        if (m_bWriteAvtData) {
            GameData.ModifyAvtInfo (nPart, nID);
        }


        // Wearing CLOTH or PANTS clears DRESS, and wearing DRESS clears both CLOTH and PANTS. This
        // keeps the record in step with the object swaps done by Change_UpDress, Change_DownDress
        // and Change_OnePieceDress.
        switch(nPart)
        {
         case AttireTle.EAvtPart.CLOTH:
            if (m_bWriteAvtData) {
                GameData.ModifyAvtInfo (AttireTle.EAvtPart.DRESS, 0);
            }
            break;
         case AttireTle.EAvtPart.PANTS:
            if (m_bWriteAvtData) {
                GameData.ModifyAvtInfo (AttireTle.EAvtPart.DRESS, 0);
            }
            break;
         case AttireTle.EAvtPart.DRESS:
            if (m_bWriteAvtData) {
                GameData.ModifyAvtInfo (AttireTle.EAvtPart.CLOTH, 0);
                GameData.ModifyAvtInfo (AttireTle.EAvtPart.PANTS, 0);
                    }
                break;
        }
    }

    /// <summary>
    /// Broadcasts every saved slot ID from m_Data as a LoadClothingRes message. SendMessage calls a
    /// method of that name on each component of this GameObject, including this one, and
    /// DontRequireReceiver keeps it silent if none exists. Eye, mouth and tattoo IDs are not sent,
    /// because ShowFaceDetail handles them.
    /// </summary>
    void SetAttire()
    {
        SendMessage ("LoadClothingRes", m_Data.nHair_ID, SendMessageOptions.DontRequireReceiver);
        SendMessage ("LoadClothingRes", m_Data.nCoat_ID, SendMessageOptions.DontRequireReceiver);
        SendMessage ("LoadClothingRes", m_Data.nUpDress_ID, SendMessageOptions.DontRequireReceiver);
        SendMessage ("LoadClothingRes", m_Data.nDownDress_ID, SendMessageOptions.DontRequireReceiver);
        SendMessage ("LoadClothingRes", m_Data.nOnePieceDress_ID, SendMessageOptions.DontRequireReceiver);
        SendMessage ("LoadClothingRes", m_Data.nStocking_ID, SendMessageOptions.DontRequireReceiver);
        SendMessage ("LoadClothingRes", m_Data.nShoes_ID, SendMessageOptions.DontRequireReceiver);
        SendMessage ("LoadClothingRes", m_Data.nDeck_Head_ID, SendMessageOptions.DontRequireReceiver);
        SendMessage ("LoadClothingRes", m_Data.nDeck_Ear_ID, SendMessageOptions.DontRequireReceiver);
        SendMessage ("LoadClothingRes", m_Data.nDeck_Neck_ID, SendMessageOptions.DontRequireReceiver);
        SendMessage ("LoadClothingRes", m_Data.nDeck_Hand_ID, SendMessageOptions.DontRequireReceiver);
        SendMessage ("LoadClothingRes", m_Data.nDeck_Middle_ID, SendMessageOptions.DontRequireReceiver);
        SendMessage ("LoadClothingRes", m_Data.nDeck_Leg_ID, SendMessageOptions.DontRequireReceiver);
        SendMessage ("LoadClothingRes", m_Data.nDeck_Other_ID, SendMessageOptions.DontRequireReceiver);
        SendMessage ("LoadClothingRes", m_Data.nDeck_Bag_ID, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Order matters. The body and face lists must exist before ShowFaceDetail indexes into them,
    /// and the placeholders must exist before InitAttire_Detect calls SetActive on them. Each
    /// Create_ method returns early when its objects already exist, so calling this again only
    /// re-sends the IDs, re-checks placeholders and refreshes the face.
    /// </summary>
    void CreateAll()
    {
        Create_Body();
        Create_Eye_Close();
        Create_Eye ();
        Create_Mouth ();
        Create_Tattoo ();

        CreateInitDress ();
        CreateInitHair ();

        SetAttire ();

        InitAttire_Detect ();
        // Passing false keeps the face IDs already in m_Data, such as those just supplied through
        // Reset, instead of reloading them from PlayerHelper.
        ShowFaceDetail (false);
    }

    /// <summary>
    /// Activates the eye, mouth and tattoo whose list index equals the stored ID and hides the
    /// rest. An ID outside the list range leaves that feature with nothing shown. Passing true
    /// first reloads the three IDs from PlayerHelper. Example: nEye_ID 3 with ten eyes shows index
    /// 3 and hides the other nine.
    /// </summary>
    void ShowFaceDetail(bool bRefreshData)
    {
        if (bRefreshData) {
            m_Data.nEye_ID = PlayerHelper.InStance().mEyes;
            m_Data.nMouth_ID = PlayerHelper.InStance().mMouth;
            m_Data.nTattoo_ID = PlayerHelper.InStance().mAdorn;
        }

        for (int i = 0; i < m_EyeList.Count; ++i) {
            if (m_Data.nEye_ID == i) {
                m_EyeList [i].SetActive (true);
            } else {
                m_EyeList [i].SetActive (false);
            }
        }
        // Cancels any blink in progress and restarts the interval from now. Without this, a blink
        // started earlier would end by showing the newly chosen eye at an arbitrary moment.
        m_Eye_Close.SetActive (false);
        m_ftEyeCloseDuration = -1.0f;
        m_ftLastEyeTime = Time.time;

        for (int i = 0; i < m_MouthList.Count; ++i) {
            if (m_Data.nMouth_ID == i) {
                m_MouthList [i].SetActive (true);
            } else {
                m_MouthList [i].SetActive (false);
            }
        }

        for (int i = 0; i < m_TattooList.Count; ++i) {
            if (m_Data.nTattoo_ID == i) {
                m_TattooList [i].SetActive (true);
            } else {
                m_TattooList [i].SetActive (false);
            }
        }
    }

    /// <summary>
    /// Shows placeholders for empty slots. The default hair pair appears when no front hair is
    /// worn, and the default dress appears when no coat, one-piece, top or bottom is worn. It only
    /// ever shows them; hiding is left to the Change_ methods, and the placeholders must already
    /// exist.
    /// </summary>
    void InitAttire_Detect()
    {
        if (null == m_Hair_Front_Obj) {
            m_Init_Hair_Front.SetActive (true);
            m_Init_Hair_Back.SetActive (true);
        }
        if (null == m_Coat_Front_Obj && null == m_OnePieceDress_Obj && 
            null == m_UpDress_Obj && null == m_DownDress_Obj) {
            m_Init_Dress_Obj.SetActive (true);
        }
    }

    void ShowGirl()
    {
		// Turning the anchor off and on again disables and re-enables it and all its children.
		// This restarts the animator state and anything that starts on enable before the show
		// state is played.
		m_PosObj.SetActive (false);
		m_PosObj.SetActive (true);
		if (null != m_PosObj.GetComponent<Animator>()) {
			m_PosObj.GetComponent<Animator> ().Play ("show");
		}
    }

    void MoveToScorePos()
    {
        // The Animator is optional. Without one the figure simply stays where it is.
        if (null != m_PosObj.GetComponent<Animator>())
        {
            m_PosObj.GetComponent<Animator>().Play("toScore");
        }
    }

    void HideGirl()
    {
        // Deactivating the anchor hides every piece parented to it in one step. The background is
        // parented to this GameObject instead, so it stays visible.
        m_PosObj.SetActive(false);
    }

    void ToCenter()
    {
        // Plays a named state on the anchor's Animator when one is attached; otherwise nothing
        // happens.
        if (null != m_PosObj.GetComponent<Animator>()) {
            m_PosObj.GetComponent<Animator> ().Play ("toCenter");
        }
    }

    void ToLeft()
    {
        if (null != m_PosObj.GetComponent<Animator>()) {
            m_PosObj.GetComponent<Animator> ().Play ("toLeft");
        }
    }

    void Reset(AvtData data)
    {
        // Adopts a new avatar record as the source for every ID read afterwards. With
        // m_bWriteAvtData true, the same record is also stored as GameData.m_Avt before the
        // display is rebuilt.
        m_Data = data;
        if (m_bWriteAvtData) {
            GameData.m_Avt = data;
        }

        CreateAll ();
    }

    /// <summary>
    /// Destroys every worn piece across all fifteen slot groups, but leaves the body, face,
    /// placeholders and background untouched. Unlike DebusClothing, it neither clears GameData nor
    /// calls InitAttire_Detect, so the placeholders keep whatever visibility they already had.
    /// </summary>
    void HideAll()
    {
        DebugLogManager.Log ("ClothingManager 接收到 HideAll 消息");
        Debus_Coat ();
        Debus_Hair ();
        Debus_OnePieceDress ();
        Debus_UpDress ();
        Debus_DownDress ();
        Debus_Stocking ();
        Debus_Shoes ();
        Debus_Deck_Head ();
        Debus_Deck_Ear ();
        Debus_Deck_Neck ();
        Debus_Deck_Hand ();
        Debus_Deck_Middle ();
        Debus_Deck_Leg ();
        Debus_Deck_Other ();
        Debus_Deck_Bag ();
    }

    /// <summary>
    /// Creates the body once. GameData's offset table supplies the pixel position and size for
    /// body.png, which are converted to a world position relative to m_PosObj. If the prefab fails
    /// to load, the field stays null and the next call tries again.
    /// </summary>
    void Create_Body()
    {
        if (null != m_Body_Obj) {
            return;
        }

		if (null == m_GameData) {
			m_GameData = GameObject.FindWithTag ("GameData");
		}
		ClothingOffset tmp = m_GameData.GetComponent<GameData>().GetClothingOffset ("body.png");

		// Pixel offset to world position: x = nLeft * 4/3840 * m_ftScale and y = -nTop * 4/3840 *
		// m_ftScale, then the anchor position is added. For nLeft 960, nTop 480 and scale 0.385,
		// that gives (0.385, -0.1925) from m_PosObj. The top is negated so that larger top offsets
		// place the piece lower, since world y grows upward.
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
		pos *= 1.0f / 3840.0f * 4.0f;
		pos *= m_ftScale;
		pos += m_PosObj.transform.position;

		UnityEngine.Object res = Resources.Load ("clothing/prefab/body/prefab-body");
		if (null == res) {
			return;
		}
		// The object is instantiated at its world position before being parented; assigning
		// transform.parent keeps that world position. The UITexture receives the table's pixel
		// size, and the local scale then shrinks it by m_ftScale.
		m_Body_Obj = GameObject.Instantiate (res, pos, Quaternion.identity) as GameObject;
		m_Body_Obj.GetComponent<UITexture> ().width = tmp.nWidth;
		m_Body_Obj.GetComponent<UITexture> ().height = tmp.nHeight;
        m_Body_Obj.transform.localScale *= m_ftScale;
        m_Body_Obj.transform.parent = m_PosObj.transform;
    }

	void Create_Eye_Close()
    {
        // Uses the same placement as the body, for the closed-eye overlay. It starts hidden, and
        // only UpdateEye and ShowFaceDetail switch it on or off.
        if (null != m_Eye_Close) {
            return;
        }
		if (null == m_GameData) {
			m_GameData = GameObject.FindWithTag ("GameData");
		}
		ClothingOffset tmp = m_GameData.GetComponent<GameData>().GetClothingOffset ("eye-close.png");
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
		pos *= 1.0f / 3840.0f * 4.0f;
		pos *= m_ftScale;
		pos += m_PosObj.transform.position;

		UnityEngine.Object res = Resources.Load ("clothing/prefab/body/prefab-eye-close");
		if (null == res) {
			return;
		}
		m_Eye_Close = GameObject.Instantiate (res, pos, Quaternion.identity) as GameObject;
		m_Eye_Close.GetComponent<UITexture> ().width = tmp.nWidth;
		m_Eye_Close.GetComponent<UITexture> ().height = tmp.nHeight;
        m_Eye_Close.transform.localScale *= m_ftScale;
        m_Eye_Close.transform.parent = m_PosObj.transform;

        m_Eye_Close.SetActive (false);
    }

    /// <summary>
    /// Builds up to ten eye variants, indexes 0 to 9, each hidden. The loop stops at the first
    /// prefab that fails to load, so if prefab-eye-4 is absent the list holds indexes 0 to 3. Once
    /// anything has been added, the early return skips the whole method on later calls, so the list
    /// keeps whatever length it first reached.
    /// </summary>
    void Create_Eye()
    {
        if (m_EyeList.Count > 0) {
            return;
        }
        for (int i = 0; i < 10; ++i) {
			// The lookup sits inside the loop but only searches on the first pass, while the cache
			// is still empty.
			if (null == m_GameData) {
				m_GameData = GameObject.FindWithTag ("GameData");
			}
			ClothingOffset tmp = m_GameData.GetComponent<GameData>().GetClothingOffset (string.Format("eye-{0}.png", i));
			Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
			pos *= 1.0f / 3840.0f * 4.0f;
			pos *= m_ftScale;
			pos += m_PosObj.transform.position;

			UnityEngine.Object res = Resources.Load (string.Format ("clothing/prefab/body/prefab-eye-{0}", i));
			if (null == res) {
				return;
			}
			// Each variant is hidden as it is created, so nothing shows until ShowFaceDetail picks
			// one by index.
			GameObject obj = GameObject.Instantiate (res, pos, Quaternion.identity) as GameObject;
			obj.GetComponent<UITexture> ().width = tmp.nWidth;
			obj.GetComponent<UITexture> ().height = tmp.nHeight;
            obj.transform.localScale *= m_ftScale;
            obj.transform.parent = m_PosObj.transform;
            obj.SetActive (false);
			m_EyeList.Add (obj);
		}
    }

    /// <summary>
    /// Same scheme as Create_Eye, for mouth variants: up to ten, stopping at the first prefab that
    /// fails to load, all hidden until ShowFaceDetail picks one.
    /// </summary>
    void Create_Mouth()
    {
        if (m_MouthList.Count > 0) {
            return;
        }
        for (int i = 0; i < 10; ++i) {
			if (null == m_GameData) {
				m_GameData = GameObject.FindWithTag ("GameData");
			}
			ClothingOffset tmp = m_GameData.GetComponent<GameData>().GetClothingOffset (string.Format("mouth-{0}.png", i));
			Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
			pos *= 1.0f / 3840.0f * 4.0f;
			pos *= m_ftScale;
			pos += m_PosObj.transform.position;

			UnityEngine.Object res = Resources.Load (string.Format ("clothing/prefab/body/prefab-mouth-{0}", i));
			if (null == res) {
				return;
			}
			GameObject obj = GameObject.Instantiate (res, pos, Quaternion.identity) as GameObject;
			obj.GetComponent<UITexture> ().width = tmp.nWidth;
			obj.GetComponent<UITexture> ().height = tmp.nHeight;
            obj.transform.localScale *= m_ftScale;
            obj.transform.parent = m_PosObj.transform;
            obj.SetActive (false);
			m_MouthList.Add (obj);
        }
    }

    /// <summary>
    /// Same scheme again, for tattoo variants. The list index is the value compared against
    /// m_Data.nTattoo_ID.
    /// </summary>
    void Create_Tattoo()
    {
        if (m_TattooList.Count > 0) {
            return;
        }
        for (int i = 0; i < 10; ++i) {
			if (null == m_GameData) {
				m_GameData = GameObject.FindWithTag ("GameData");
			}
			ClothingOffset tmp = m_GameData.GetComponent<GameData>().GetClothingOffset (string.Format("tattoo-{0}.png", i));
			Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
			pos *= 1.0f / 3840.0f * 4.0f;
			pos *= m_ftScale;
			pos += m_PosObj.transform.position;

			UnityEngine.Object res = Resources.Load (string.Format ("clothing/prefab/body/prefab-tattoo-{0}", i));
			if (null == res) {
				return;
			}
			GameObject obj = GameObject.Instantiate (res, pos, Quaternion.identity) as GameObject;
			obj.GetComponent<UITexture> ().width = tmp.nWidth;
			obj.GetComponent<UITexture> ().height = tmp.nHeight;
            obj.transform.localScale *= m_ftScale;
            obj.transform.parent = m_PosObj.transform;
            obj.SetActive (false);
			m_TattooList.Add (obj);
        }
    }


    /// <summary>
    /// Creates the placeholder dress once, hidden. InitAttire_Detect later decides whether it
    /// shows.
    /// </summary>
    void CreateInitDress()
    {
        if (null != m_Init_Dress_Obj) {
            return;
        }

		if (null == m_GameData) {
			m_GameData = GameObject.FindWithTag ("GameData");
		}
        ClothingOffset tmp = m_GameData.GetComponent<GameData>().GetClothingOffset ("init-dress.png");
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
        pos *= 1.0f / 3840.0f * 4.0f;
        pos *= m_ftScale;
		pos += m_PosObj.transform.position;

        UnityEngine.Object res = Resources.Load ("clothing/prefab/init-dress/prefab-init-dress");
        if (null == res) {
            return;
        }
        m_Init_Dress_Obj = GameObject.Instantiate (res, pos, Quaternion.identity) as GameObject;
        m_Init_Dress_Obj.GetComponent<UITexture> ().width = tmp.nWidth;
        m_Init_Dress_Obj.GetComponent<UITexture> ().height = tmp.nHeight;
        m_Init_Dress_Obj.transform.localScale *= m_ftScale;
        m_Init_Dress_Obj.transform.parent = m_PosObj.transform;
        m_Init_Dress_Obj.SetActive (false);
    }

    /// <summary>
    /// Creates the placeholder front and back hair once, both hidden. The guard returns if either
    /// already exists. If the front prefab fails to load nothing is created; if only the back
    /// fails, the front is kept.
    /// </summary>
    void CreateInitHair()
    {
        if (null != m_Init_Hair_Front) {
            return;
        }
        if (null != m_Init_Hair_Back) {
            return;
        }

		if (null == m_GameData) {
			m_GameData = GameObject.FindWithTag ("GameData");
		}
        ClothingOffset tmp = m_GameData.GetComponent<GameData>().GetClothingOffset("init-hair-front.png");
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
        pos *= 1.0f / 3840.0f * 4.0f;
        pos *= m_ftScale;
		pos += m_PosObj.transform.position;

        UnityEngine.Object res = Resources.Load("clothing/prefab/init-hair/prefab-init-hair-front");
        if (null == res)
        {
            return;
        }
		m_Init_Hair_Front = GameObject.Instantiate (res, pos, Quaternion.identity) as GameObject;
		m_Init_Hair_Front.GetComponent<UITexture>().width = tmp.nWidth;
        m_Init_Hair_Front.GetComponent<UITexture>().height = tmp.nHeight;
        m_Init_Hair_Front.transform.localScale *= m_ftScale;
        m_Init_Hair_Front.transform.parent = m_PosObj.transform;
        m_Init_Hair_Front.SetActive (false);
		
		// The back half uses its own offset entry, so the front and back hair can differ in
		// position and size.
		tmp = m_GameData.GetComponent<GameData>().GetClothingOffset("init-hair-back.png");
		pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
        pos *= 1.0f / 3840.0f * 4.0f;
        pos *= m_ftScale;
		pos += m_PosObj.transform.position;

		res = Resources.Load("clothing/prefab/init-hair/prefab-init-hair-back");
		if (null == res)
		{
			return;
		}
		m_Init_Hair_Back = GameObject.Instantiate (res, pos, Quaternion.identity) as GameObject;
		m_Init_Hair_Back.GetComponent<UITexture>().width = tmp.nWidth;
		m_Init_Hair_Back.GetComponent<UITexture>().height = tmp.nHeight;
        m_Init_Hair_Back.transform.localScale *= m_ftScale;
        m_Init_Hair_Back.transform.parent = m_PosObj.transform;
        m_Init_Hair_Back.SetActive (false);
    }



    /// <summary>
    /// Swaps the background prefab selected by nID. The index is stored before loading, so a failed
    /// load still counts as current and repeating the same ID does nothing. The background takes
    /// the prefab's own transform with no offset or scale and is parented to this GameObject, so
    /// pose animations and HideGirl leave it alone.
    /// </summary>
    void Change_BG(int nID)
    {
        if (nID == m_nBG_Index) {
            return;
        }
        m_nBG_Index = nID;

        // The previous background is destroyed before the new one is loaded, so two backgrounds
        // never stay alive together.
        if (null != m_BG_Obj) {
            UnityEngine.Object.Destroy (m_BG_Obj);
            m_BG_Obj = null;
        }

		if (null == m_GameData) {
			m_GameData = GameObject.FindWithTag ("GameData");
		}
        UnityEngine.Object res = Resources.Load(string.Format("clothing-bg/prefab/prefab-clothing-bg-{0}", nID));
        if (null == res)
        {
            return;
        }
        m_BG_Obj = GameObject.Instantiate(res) as GameObject;
        m_BG_Obj.transform.parent = gameObject.transform;
    }

    /// <summary>
    /// Takes off the piece of the given part. It records 0 for the part when writing is on,
    /// destroys the slot's objects, then lets InitAttire_Detect bring back placeholders. Only nID /
    /// 1000 matters, so 3025 and 3999 both clear part 3. A part matching no case only updates the
    /// record.
    /// </summary>
    void DebusClothing(int nID)
    {
        AttireTle.EAvtPart nPart = (AttireTle.EAvtPart)(nID / 1000);

        if (m_bWriteAvtData) {
            GameData.ModifyAvtInfo (nPart, 0);
        }
        switch(nPart)
        {
         case AttireTle.EAvtPart.OVERCOAT:
            Debus_Coat();
            break;
         case AttireTle.EAvtPart.CLOTH:
            Debus_UpDress();
            break;
         case AttireTle.EAvtPart.PANTS:
            Debus_DownDress();
            break;
         case AttireTle.EAvtPart.DRESS:
            Debus_OnePieceDress();
            break;
         case AttireTle.EAvtPart.HAIRFRONT:
            Debus_Hair();
            break;
         case AttireTle.EAvtPart.SOCKS:
            Debus_Stocking();
            break;
         case AttireTle.EAvtPart.SHOOES:
            Debus_Shoes();
            break;
         case AttireTle.EAvtPart.HEADDRESS:
            Debus_Deck_Head();
            break;
         case AttireTle.EAvtPart.EARRINGS:
            Debus_Deck_Ear();
            break;
         case AttireTle.EAvtPart.NECKLACE:
            Debus_Deck_Neck();
            break;
         case AttireTle.EAvtPart.BRACELET:
            Debus_Deck_Hand();
            break;
        case AttireTle.EAvtPart.WAISTDEC:
            Debus_Deck_Middle();
            break;
        case AttireTle.EAvtPart.ANKLET:
            Debus_Deck_Leg();
            break;
        case AttireTle.EAvtPart.SPECIAL:
            Debus_Deck_Other();
            break;
        case AttireTle.EAvtPart.BAG:
            Debus_Deck_Bag();
            break;
        }
        // Runs after the destroy so that removing the last dress-group piece or the hair
        // immediately brings back the default dress or hair.
        InitAttire_Detect();
    }

    /// <summary>
    /// Routes a single ID through the same LoadClothingRes message that SetAttire uses, so every
    /// listening component on this GameObject receives it.
    /// </summary>
    void ChangeClothing(int nID)
    {
        SendMessage("LoadClothingRes", nID, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Tints the objects of the given ID's slot with m_Color. It does nothing unless m_bChangeColor
    /// is set, AttrireDepotHelper finds the ID, and the entry's nActiveFlag is not 1. The front
    /// and, where the slot has one, the back object are tinted, and empty slots are skipped.
    /// </summary>
    void SetAttireColor(int nID)
    {
        if (!m_bChangeColor)
        {
            return;
        }

        AttireInst inst = AttrireDepotHelper.InStance ().FindAttireInstByID (nID);
        if (inst == null) {
            return;
        }
        if (inst.nActiveFlag == 1) {
            return;
        }

        // Only the part picks the slot, so the colour lands on whatever piece is worn there now,
        // not necessarily one created from this exact ID.
        AttireTle.EAvtPart nPart = (AttireTle.EAvtPart)(nID / 1000);
        switch(nPart)
        {
         case AttireTle.EAvtPart.OVERCOAT:
            if (null != m_Coat_Front_Obj) {
                m_Coat_Front_Obj.GetComponent<UITexture> ().color = m_Color;
            }
            if (null != m_Coat_Back_Obj) {
                m_Coat_Back_Obj.GetComponent<UITexture> ().color = m_Color;
            }
            break;
         case AttireTle.EAvtPart.CLOTH:
            if (null != m_UpDress_Obj) {
                m_UpDress_Obj.GetComponent<UITexture> ().color = m_Color;
            }
            if (null != m_UpDress_Back_Obj) {
                m_UpDress_Back_Obj.GetComponent<UITexture> ().color = m_Color;
            }
            break;
         case AttireTle.EAvtPart.PANTS:
            if (null != m_DownDress_Obj) {
                m_DownDress_Obj.GetComponent<UITexture> ().color = m_Color;
            }
            if (null != m_DownDress_Back_Obj) {
                m_DownDress_Back_Obj.GetComponent<UITexture> ().color = m_Color;
            }
            break;
         case AttireTle.EAvtPart.DRESS:
            if (null != m_OnePieceDress_Obj) {
                m_OnePieceDress_Obj.GetComponent<UITexture> ().color = m_Color;
            }
            if (null != m_OnePieceDress_Back_Obj) {
                m_OnePieceDress_Back_Obj.GetComponent<UITexture> ().color = m_Color;
            }
            break;
        case AttireTle.EAvtPart.HAIRFRONT:
            if (null != m_Hair_Front_Obj) {
                m_Hair_Front_Obj.GetComponent<UITexture> ().color = m_Color;
            }
            if (null != m_Hair_Back_Obj) {
                m_Hair_Back_Obj.GetComponent<UITexture> ().color = m_Color;
            }
            break;
         case AttireTle.EAvtPart.SOCKS:
            if (null != m_Stocking_Obj) {
                m_Stocking_Obj.GetComponent<UITexture> ().color = m_Color;
            }
            break;
         case AttireTle.EAvtPart.SHOOES:
            if (null != m_Shoes_Obj) {
                m_Shoes_Obj.GetComponent<UITexture> ().color = m_Color;
            }
            break;
         case AttireTle.EAvtPart.HEADDRESS:
            if (null != m_Deck_Head_Obj) {
                m_Deck_Head_Obj.GetComponent<UITexture> ().color = m_Color;
            }
            if (null != m_Deck_Head_Back_Obj) {
                m_Deck_Head_Back_Obj.GetComponent<UITexture> ().color = m_Color;
            }
            break;
         case AttireTle.EAvtPart.EARRINGS:
            if (null != m_Deck_Ear_Obj) {
                m_Deck_Ear_Obj.GetComponent<UITexture> ().color = m_Color;
            }
            break;
         case AttireTle.EAvtPart.NECKLACE:
            if (null != m_Deck_Neck_Obj) {
                m_Deck_Neck_Obj.GetComponent<UITexture> ().color = m_Color;
            }
            break;
         case AttireTle.EAvtPart.BRACELET:
            if (null != m_Deck_Hand_Obj) {
                m_Deck_Hand_Obj.GetComponent<UITexture> ().color = m_Color;
            }
            if (null != m_Deck_Hand_Back_Obj) {
                m_Deck_Hand_Back_Obj.GetComponent<UITexture> ().color = m_Color;
            }
            break;
        case AttireTle.EAvtPart.WAISTDEC:
            if (null != m_Deck_Middle_Obj) {
                m_Deck_Middle_Obj.GetComponent<UITexture> ().color = m_Color;
            }
            break;
        case AttireTle.EAvtPart.ANKLET:
            if (null != m_Deck_Leg_Obj) {
                m_Deck_Leg_Obj.GetComponent<UITexture> ().color = m_Color;
            }
            break;
        case AttireTle.EAvtPart.SPECIAL:
            if (null != m_Deck_Other_Obj) {
                m_Deck_Other_Obj.GetComponent<UITexture> ().color = m_Color;
            }
            if (null != m_Deck_Other_Back_Obj) {
                m_Deck_Other_Back_Obj.GetComponent<UITexture> ().color = m_Color;
            }
            break;
        case AttireTle.EAvtPart.BAG:
            if (null != m_Deck_Bag_Obj) {
                m_Deck_Bag_Obj.GetComponent<UITexture> ().color = m_Color;
            }
            break;
        }
    }

    /// <summary>
    /// Puts on a piece whose prefabs and offsets arrive ready in info. prefab_0 and offset_0 build
    /// the front object; prefab_1 and offset_1 build the back layer for parts that have one. The
    /// record is updated, the slot's score effect is restarted, and SetAttireColor runs last so the
    /// objects just created are the ones tinted. ID 0 is ignored.
    /// </summary>
    void SetClothingResource(ClothingResInfo info)
    {

        int nID = info.nID;
        if (nID == 0) {
            return;
        }
        AttireTle.EAvtPart nPart = (AttireTle.EAvtPart)(nID / 1000);

        UnityEngine.Object prefab_0 = info.prefab_0;
        UnityEngine.Object prefab_1 = info.prefab_1;
        ClothingOffset offset_0 = info.offset_0;
        ClothingOffset offset_1 = info.offset_1;

        // The part's own ID is written first. The top, bottom and one-piece cases then clear the
        // conflicting parts, exactly as LoadClothingRes does.
        if (m_bWriteAvtData) {
            GameData.ModifyAvtInfo (nPart, nID);
        }

        switch(nPart)
        {
         case AttireTle.EAvtPart.OVERCOAT:
            // Front must come before back, because Change_Coat_Front destroys the existing back
            // object; calling the back first would lose the new back. With prefab_0 present and
            // prefab_1 null, the coat ends up with no back layer.
            Change_Coat_Front(prefab_0, offset_0);
            Change_Coat_Back(prefab_1, offset_1);

		    // Deactivating and reactivating restarts the effect even if it is already showing. The
		    // UnityEngine.Object boolean test skips an unassigned one.
		    if (ScoreStarOVERCOAT)
		    {
			    ScoreStarOVERCOAT.SetActive(false);
			    ScoreStarOVERCOAT.SetActive(true);
		    }
            break;
         case AttireTle.EAvtPart.CLOTH:
            // The front call also clears any one-piece, so the record change that follows matches
            // what is displayed.
            Change_UpDress(prefab_0, offset_0);
            Change_UpDress_Back(prefab_1, offset_1);
            if (m_bWriteAvtData)
            {
                GameData.ModifyAvtInfo(AttireTle.EAvtPart.DRESS, 0);
            }

		    if (ScoreStarCLOTH)
		    {
			    ScoreStarCLOTH.SetActive(false);
			    ScoreStarCLOTH.SetActive(true);
		    }
            break;
         case AttireTle.EAvtPart.PANTS:
            Change_DownDress(prefab_0, offset_0);
            Change_DownDress_Back(prefab_1, offset_1);
            if (m_bWriteAvtData)
            {
                GameData.ModifyAvtInfo(AttireTle.EAvtPart.DRESS, 0);
            }

		    if (ScoreStarPANTS)
		    {
			    ScoreStarPANTS.SetActive(false);
			    ScoreStarPANTS.SetActive(true);
		    }
            break;
         case AttireTle.EAvtPart.DRESS:
            // The one-piece front call destroys both top and bottom objects, matching the CLOTH
            // and PANTS entries cleared in the record below.
            Change_OnePieceDress(prefab_0, offset_0);
            Change_OnePieceDress_Back(prefab_1, offset_1);
            if (m_bWriteAvtData)
            {
                GameData.ModifyAvtInfo(AttireTle.EAvtPart.CLOTH, 0);
                GameData.ModifyAvtInfo(AttireTle.EAvtPart.PANTS, 0);
            }

	        if (ScoreStarDRESS)
	        {
		        ScoreStarDRESS.SetActive(false);
		        ScoreStarDRESS.SetActive(true);
	        }
            break;
        case AttireTle.EAvtPart.HAIRFRONT:
            // Same front-then-back order as the coat. The front call also hides both placeholder
            // hair halves.
            Change_Hair_Front(prefab_0, offset_0);
            Change_Hair_Back(prefab_1, offset_1);

            if (ScoreStarHAIR)
            {
                ScoreStarHAIR.SetActive(false);
                ScoreStarHAIR.SetActive(true);
            }
            break;
        case AttireTle.EAvtPart.SOCKS:
            // Socks and shoes have a single layer, so prefab_1 and offset_1 are ignored for these
            // parts.
            Change_Stocking(prefab_0, offset_0);

            if (ScoreStarSOCKS1)
            {
                ScoreStarSOCKS1.SetActive(false);
                ScoreStarSOCKS1.SetActive(true);
            }
            if (ScoreStarSOCKS2)
            {
                ScoreStarSOCKS2.SetActive(false);
                ScoreStarSOCKS2.SetActive(true);
            }
            break;
        case AttireTle.EAvtPart.SHOOES:
            Change_Shoes(prefab_0, offset_0);

            if (ScoreStarSHOOES1)
            {
                ScoreStarSHOOES1.SetActive(false);
                ScoreStarSHOOES1.SetActive(true);
            }
            if (ScoreStarSHOOES2)
            {
                ScoreStarSHOOES2.SetActive(false);
                ScoreStarSHOOES2.SetActive(true);
            }
            break;
        case AttireTle.EAvtPart.HEADDRESS:
            // Headwear, bracelet and special slots follow the same front-then-back order. None of
            // the accessory slots except the bag restart a score effect.
            Change_Deck_Head(prefab_0, offset_0);
            Change_Deck_Head_Back(prefab_1, offset_1);
            break;
        case AttireTle.EAvtPart.EARRINGS:
            Change_Deck_Ear(prefab_0, offset_0);
            break;
        case AttireTle.EAvtPart.NECKLACE:
            Change_Deck_Neck(prefab_0, offset_0);
            break;
        case AttireTle.EAvtPart.BRACELET:
            Change_Deck_Hand(prefab_0, offset_0);
            Change_Deck_Hand_Back(prefab_1, offset_1);
            break;
        case AttireTle.EAvtPart.WAISTDEC:
            Change_Deck_Middle(prefab_0, offset_0);
            break;
        case AttireTle.EAvtPart.ANKLET:
            Change_Deck_Leg(prefab_0, offset_0);
            break;
        case AttireTle.EAvtPart.SPECIAL:
            Change_Deck_Other(prefab_0, offset_0);
            Change_Deck_Other_Back(prefab_1, offset_1);
            break;
        case AttireTle.EAvtPart.BAG:
            Change_Deck_Bag(prefab_0, offset_0);

            if (ScoreStarBAG)
            {
                ScoreStarBAG.SetActive(false);
                ScoreStarBAG.SetActive(true);
            }
            break;
        }
        // Tinting happens after the switch so it applies to the newly created objects rather than
        // the destroyed ones.
        SetAttireColor(nID);
    }


    /// <summary>
    /// Replaces the coat. It hides the placeholder dress, destroys the current front and back, and
    /// creates a new front from the supplied offset. A null prefab returns before anything changes,
    /// leaving the old coat and the placeholder as they were.
    /// </summary>
    void Change_Coat_Front(UnityEngine.Object prefab, ClothingOffset offset)
    {
        if (null == prefab) {
            return;
        }

        m_Init_Dress_Obj.SetActive (false);

        if (null != m_Coat_Front_Obj) {
            UnityEngine.Object.Destroy (m_Coat_Front_Obj);
            m_Coat_Front_Obj = null;
        }
        // The back is cleared too, so a new coat with no back layer does not keep the previous
        // coat's back. Change_Coat_Back recreates it afterwards.
        if (null != m_Coat_Back_Obj) {
            UnityEngine.Object.Destroy (m_Coat_Back_Obj);
            m_Coat_Back_Obj = null;
        }

        ClothingOffset tmp = offset;
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
        // Same pixel-to-world conversion as Create_Body, using the offset passed in rather than a
        // table lookup.
        pos *= 1.0f / 3840.0f * 4.0f;
        pos *= m_ftScale;
		pos += m_PosObj.transform.position;

		m_Coat_Front_Obj = GameObject.Instantiate (prefab, pos, Quaternion.identity) as GameObject;
		m_Coat_Front_Obj.GetComponent<UITexture> ().width = tmp.nWidth;
		m_Coat_Front_Obj.GetComponent<UITexture> ().height = tmp.nHeight;
        m_Coat_Front_Obj.transform.localScale *= m_ftScale;
        m_Coat_Front_Obj.transform.parent = m_PosObj.transform;
    }

    /// <summary>
    /// Replaces only the coat's back layer. It is called after Change_Coat_Front so the pair stays
    /// matched.
    /// </summary>
    void Change_Coat_Back(UnityEngine.Object prefab, ClothingOffset offset)
    {
        if (null == prefab) {
            return;
        }

        if (null != m_Coat_Back_Obj) {
            UnityEngine.Object.Destroy (m_Coat_Back_Obj);
            m_Coat_Back_Obj = null;
        }

        ClothingOffset tmp = offset;
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
        pos *= 1.0f / 3840.0f * 4.0f;
        pos *= m_ftScale;
		pos += m_PosObj.transform.position;

		m_Coat_Back_Obj = GameObject.Instantiate (prefab, pos, Quaternion.identity) as GameObject;
		m_Coat_Back_Obj.GetComponent<UITexture> ().width = tmp.nWidth;
		m_Coat_Back_Obj.GetComponent<UITexture> ().height = tmp.nHeight;
        m_Coat_Back_Obj.transform.localScale *= m_ftScale;
        m_Coat_Back_Obj.transform.parent = m_PosObj.transform;
    }

    /// <summary>
    /// A real hairstyle replaces both placeholder halves, so both are hidden before the swap. The
    /// current front and back are destroyed, and the back is rebuilt by Change_Hair_Back.
    /// </summary>
    void Change_Hair_Front(UnityEngine.Object prefab, ClothingOffset offset)
    {
        if (null == prefab)
        {
            return;
        }

        m_Init_Hair_Front.SetActive(false);
        m_Init_Hair_Back.SetActive(false);

        if (null != m_Hair_Front_Obj)
        {
            UnityEngine.Object.Destroy(m_Hair_Front_Obj);
            m_Hair_Front_Obj = null;
        }
        if (null != m_Hair_Back_Obj)
        {
            UnityEngine.Object.Destroy(m_Hair_Back_Obj);
            m_Hair_Back_Obj = null;
        }

        ClothingOffset tmp = offset;
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
        pos *= 1.0f / 3840.0f * 4.0f;
        pos *= m_ftScale;
        pos += m_PosObj.transform.position;

        m_Hair_Front_Obj = GameObject.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
		m_Hair_Front_Obj.GetComponent<UITexture>().width = tmp.nWidth;
        m_Hair_Front_Obj.GetComponent<UITexture>().height = tmp.nHeight;
        m_Hair_Front_Obj.transform.localScale *= m_ftScale;
        m_Hair_Front_Obj.transform.parent = m_PosObj.transform;
    }
    /// <summary>
    /// Replaces only the hair's back layer, keeping the front untouched.
    /// </summary>
    void Change_Hair_Back(UnityEngine.Object prefab, ClothingOffset offset)
    {
        if (null == prefab)
        {
            return;
        }

        if (null != m_Hair_Back_Obj)
        {
            UnityEngine.Object.Destroy(m_Hair_Back_Obj);
            m_Hair_Back_Obj = null;
        }

        ClothingOffset tmp = offset;
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
        pos *= 1.0f / 3840.0f * 4.0f;
        pos *= m_ftScale;
		pos += m_PosObj.transform.position;

        m_Hair_Back_Obj = GameObject.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
		m_Hair_Back_Obj.GetComponent<UITexture>().width = tmp.nWidth;
        m_Hair_Back_Obj.GetComponent<UITexture>().height = tmp.nHeight;
        m_Hair_Back_Obj.transform.localScale *= m_ftScale;
        m_Hair_Back_Obj.transform.parent = m_PosObj.transform;

    }

    /// <summary>
    /// A one-piece excludes a separate top and bottom. All six dress-group objects (top, bottom and
    /// one-piece, each front and back) are destroyed before the new front is made. The coat is left
    /// alone, so a coat can be worn over it.
    /// </summary>
    void Change_OnePieceDress(UnityEngine.Object prefab, ClothingOffset offset)
    {
        if (null == prefab)
        {
            return;
        }
        m_Init_Dress_Obj.SetActive(false);

        if (null != m_UpDress_Obj)
        {
            UnityEngine.Object.Destroy(m_UpDress_Obj);
            m_UpDress_Obj = null;
        }
        if (null != m_UpDress_Back_Obj)
        {
            UnityEngine.Object.Destroy(m_UpDress_Back_Obj);
            m_UpDress_Back_Obj = null;
        }
        if (null != m_DownDress_Obj)
        {
            UnityEngine.Object.Destroy(m_DownDress_Obj);
            m_DownDress_Obj = null;
        }
        if (null != m_DownDress_Back_Obj)
        {
            UnityEngine.Object.Destroy(m_DownDress_Back_Obj);
            m_DownDress_Back_Obj = null;
        }
        if (null != m_OnePieceDress_Obj)
        {
            UnityEngine.Object.Destroy(m_OnePieceDress_Obj);
            m_OnePieceDress_Obj = null;
        }
        if (null != m_OnePieceDress_Back_Obj)
        {
            UnityEngine.Object.Destroy(m_OnePieceDress_Back_Obj);
            m_OnePieceDress_Back_Obj = null;
        }

        ClothingOffset tmp = offset;
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
        pos *= 1.0f / 3840.0f * 4.0f;
        pos *= m_ftScale;
		pos += m_PosObj.transform.position;

        m_OnePieceDress_Obj = GameObject.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
		m_OnePieceDress_Obj.GetComponent<UITexture>().width = tmp.nWidth;
        m_OnePieceDress_Obj.GetComponent<UITexture>().height = tmp.nHeight;
        m_OnePieceDress_Obj.transform.localScale *= m_ftScale;
        m_OnePieceDress_Obj.transform.parent = m_PosObj.transform;
    }

    /// <summary>
    /// Replaces only the one-piece back layer. The front call has already cleared the old one, so
    /// this normally finds the slot empty.
    /// </summary>
    void Change_OnePieceDress_Back(UnityEngine.Object prefab, ClothingOffset offset)
    {
        if (null == prefab)
        {
            return;
        }

        if (null != m_OnePieceDress_Back_Obj)
        {
            UnityEngine.Object.Destroy(m_OnePieceDress_Back_Obj);
            m_OnePieceDress_Back_Obj = null;
        }

        ClothingOffset tmp = offset;
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
        pos *= 1.0f / 3840.0f * 4.0f;
        pos *= m_ftScale;
		pos += m_PosObj.transform.position;

        m_OnePieceDress_Back_Obj = GameObject.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
		m_OnePieceDress_Back_Obj.GetComponent<UITexture>().width = tmp.nWidth;
        m_OnePieceDress_Back_Obj.GetComponent<UITexture>().height = tmp.nHeight;
        m_OnePieceDress_Back_Obj.transform.localScale *= m_ftScale;
        m_OnePieceDress_Back_Obj.transform.parent = m_PosObj.transform;
    }

    /// <summary>
    /// A top clears any one-piece, front and back, and the current top pair, but leaves the bottom
    /// so the two can be combined.
    /// </summary>
    void Change_UpDress(UnityEngine.Object prefab, ClothingOffset offset)
    {
        if (null == prefab)
        {
            return;
        }

        m_Init_Dress_Obj.SetActive(false);

        if (null != m_OnePieceDress_Obj)
        {
            UnityEngine.Object.Destroy(m_OnePieceDress_Obj);
            m_OnePieceDress_Obj = null;
        }
        if (null != m_OnePieceDress_Back_Obj)
        {
            UnityEngine.Object.Destroy(m_OnePieceDress_Back_Obj);
            m_OnePieceDress_Back_Obj = null;
        }
        if (null != m_UpDress_Obj)
        {
            UnityEngine.Object.Destroy(m_UpDress_Obj);
            m_UpDress_Obj = null;
        }
        if (null != m_UpDress_Back_Obj)
        {
            UnityEngine.Object.Destroy(m_UpDress_Back_Obj);
            m_UpDress_Back_Obj = null;
        }

        ClothingOffset tmp = offset;
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
        pos *= 1.0f / 3840.0f * 4.0f;
        pos *= m_ftScale;
		pos += m_PosObj.transform.position;

        m_UpDress_Obj = GameObject.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
		m_UpDress_Obj.GetComponent<UITexture>().width = tmp.nWidth;
        m_UpDress_Obj.GetComponent<UITexture>().height = tmp.nHeight;
        m_UpDress_Obj.transform.localScale *= m_ftScale;
        m_UpDress_Obj.transform.parent = m_PosObj.transform;
    }
    /// <summary>
    /// Replaces only the top's back layer, following Change_UpDress in SetClothingResource.
    /// </summary>
    void Change_UpDress_Back(UnityEngine.Object prefab, ClothingOffset offset)
    {
        if (null == prefab)
        {
            return;
        }

        if (null != m_UpDress_Back_Obj)
        {
            UnityEngine.Object.Destroy(m_UpDress_Back_Obj);
            m_UpDress_Back_Obj = null;
        }

        ClothingOffset tmp = offset;
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
        pos *= 1.0f / 3840.0f * 4.0f;
        pos *= m_ftScale;
		pos += m_PosObj.transform.position;

        m_UpDress_Back_Obj = GameObject.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
		m_UpDress_Back_Obj.GetComponent<UITexture>().width = tmp.nWidth;
        m_UpDress_Back_Obj.GetComponent<UITexture>().height = tmp.nHeight;
        m_UpDress_Back_Obj.transform.localScale *= m_ftScale;
        m_UpDress_Back_Obj.transform.parent = m_PosObj.transform;
    }

    /// <summary>
    /// Mirror of Change_UpDress for the bottom. It clears any one-piece and the current bottom pair
    /// but keeps the top.
    /// </summary>
    void Change_DownDress(UnityEngine.Object prefab, ClothingOffset offset)
    {
        if (null == prefab)
        {
            return;
        }

        m_Init_Dress_Obj.SetActive(false);

        if (null != m_OnePieceDress_Obj)
        {
            UnityEngine.Object.Destroy(m_OnePieceDress_Obj);
            m_OnePieceDress_Obj = null;
        }
        if (null != m_OnePieceDress_Back_Obj)
        {
            UnityEngine.Object.Destroy(m_OnePieceDress_Back_Obj);
            m_OnePieceDress_Back_Obj = null;
        }
        if (null != m_DownDress_Obj)
        {
            UnityEngine.Object.Destroy(m_DownDress_Obj);
            m_DownDress_Obj = null;
        }
        if (null != m_DownDress_Back_Obj)
        {
            UnityEngine.Object.Destroy(m_DownDress_Back_Obj);
            m_DownDress_Back_Obj = null;
        }

        ClothingOffset tmp = offset;
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
        pos *= 1.0f / 3840.0f * 4.0f;
        pos *= m_ftScale;
		pos += m_PosObj.transform.position;

        m_DownDress_Obj = GameObject.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
		m_DownDress_Obj.GetComponent<UITexture>().width = tmp.nWidth;
        m_DownDress_Obj.GetComponent<UITexture>().height = tmp.nHeight;
        m_DownDress_Obj.transform.localScale *= m_ftScale;
        m_DownDress_Obj.transform.parent = m_PosObj.transform;
    }

    /// <summary>
    /// Replaces only the bottom's back layer, following Change_DownDress in SetClothingResource.
    /// </summary>
    void Change_DownDress_Back(UnityEngine.Object prefab, ClothingOffset offset)
    {
        if (null == prefab)
        {
            return;
        }

        if (null != m_DownDress_Back_Obj)
        {
            UnityEngine.Object.Destroy(m_DownDress_Back_Obj);
            m_DownDress_Back_Obj = null;
        }

        ClothingOffset tmp = offset;
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
        pos *= 1.0f / 3840.0f * 4.0f;
        pos *= m_ftScale;
		pos += m_PosObj.transform.position;

        m_DownDress_Back_Obj = GameObject.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
		m_DownDress_Back_Obj.GetComponent<UITexture>().width = tmp.nWidth;
        m_DownDress_Back_Obj.GetComponent<UITexture>().height = tmp.nHeight;
        m_DownDress_Back_Obj.transform.localScale *= m_ftScale;
        m_DownDress_Back_Obj.transform.parent = m_PosObj.transform;
    }

    /// <summary>
    /// Single-layer slot: only the one object is replaced. Unlike the dress-group methods, it
    /// leaves the placeholder dress as it is.
    /// </summary>
    void Change_Stocking(UnityEngine.Object prefab, ClothingOffset offset)
    {
        if (null == prefab)
        {
            return;
        }

        if (null != m_Stocking_Obj)
        {
            UnityEngine.Object.Destroy(m_Stocking_Obj);
            m_Stocking_Obj = null;
        }

        ClothingOffset tmp = offset;
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
        pos *= 1.0f / 3840.0f * 4.0f;
        pos *= m_ftScale;
		pos += m_PosObj.transform.position;

        m_Stocking_Obj = GameObject.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
		m_Stocking_Obj.GetComponent<UITexture>().width = tmp.nWidth;
        m_Stocking_Obj.GetComponent<UITexture>().height = tmp.nHeight;
        m_Stocking_Obj.transform.localScale *= m_ftScale;
        m_Stocking_Obj.transform.parent = m_PosObj.transform;
    }

    /// <summary>
    /// Single-layer slot, same scheme as Change_Stocking.
    /// </summary>
    void Change_Shoes(UnityEngine.Object prefab, ClothingOffset offset)
    {
        if (null == prefab)
        {
            return;
        }

        if (null != m_Shoes_Obj)
        {
            UnityEngine.Object.Destroy(m_Shoes_Obj);
            m_Shoes_Obj = null;
        }

        ClothingOffset tmp = offset;
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
        pos *= 1.0f / 3840.0f * 4.0f;
        pos *= m_ftScale;
		pos += m_PosObj.transform.position;

        m_Shoes_Obj = GameObject.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
		m_Shoes_Obj.GetComponent<UITexture>().width = tmp.nWidth;
        m_Shoes_Obj.GetComponent<UITexture>().height = tmp.nHeight;
        m_Shoes_Obj.transform.localScale *= m_ftScale;
        m_Shoes_Obj.transform.parent = m_PosObj.transform;
    }

    /// <summary>
    /// Clears both head layers so the following Change_Deck_Head_Back call builds a back layer that
    /// matches the new front.
    /// </summary>
    void Change_Deck_Head(UnityEngine.Object prefab, ClothingOffset offset)
    {
        if (null == prefab)
        {
            return;
        }

        if (null != m_Deck_Head_Obj)
        {
            UnityEngine.Object.Destroy(m_Deck_Head_Obj);
            m_Deck_Head_Obj = null;
        }
        if (null != m_Deck_Head_Back_Obj)
        {
            UnityEngine.Object.Destroy(m_Deck_Head_Back_Obj);
            m_Deck_Head_Back_Obj = null;
        }

        ClothingOffset tmp = offset;
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
        pos *= 1.0f / 3840.0f * 4.0f;
        pos *= m_ftScale;
		pos += m_PosObj.transform.position;

        m_Deck_Head_Obj = GameObject.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
		m_Deck_Head_Obj.GetComponent<UITexture>().width = tmp.nWidth;
        m_Deck_Head_Obj.GetComponent<UITexture>().height = tmp.nHeight;
        m_Deck_Head_Obj.transform.localScale *= m_ftScale;
        m_Deck_Head_Obj.transform.parent = m_PosObj.transform;
    }

    /// <summary>
    /// Replaces only the head accessory's back layer.
    /// </summary>
    void Change_Deck_Head_Back(UnityEngine.Object prefab, ClothingOffset offset)
    {
        if (null == prefab)
        {
            return;
        }

        if (null != m_Deck_Head_Back_Obj)
        {
            UnityEngine.Object.Destroy(m_Deck_Head_Back_Obj);
            m_Deck_Head_Back_Obj = null;
        }

        ClothingOffset tmp = offset;
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
        pos *= 1.0f / 3840.0f * 4.0f;
        pos *= m_ftScale;
		pos += m_PosObj.transform.position;

        m_Deck_Head_Back_Obj = GameObject.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
		m_Deck_Head_Back_Obj.GetComponent<UITexture>().width = tmp.nWidth;
        m_Deck_Head_Back_Obj.GetComponent<UITexture>().height = tmp.nHeight;
        m_Deck_Head_Back_Obj.transform.localScale *= m_ftScale;
        m_Deck_Head_Back_Obj.transform.parent = m_PosObj.transform;
    }

    /// <summary>
    /// Single-layer accessory: destroy the old object if any, then place the new one.
    /// </summary>
    void Change_Deck_Ear(UnityEngine.Object prefab, ClothingOffset offset)
    {
        if (null == prefab)
        {
            return;
        }

        if (null != m_Deck_Ear_Obj)
        {
            UnityEngine.Object.Destroy(m_Deck_Ear_Obj);
            m_Deck_Ear_Obj = null;
        }

        ClothingOffset tmp = offset;
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
        pos *= 1.0f / 3840.0f * 4.0f;
        pos *= m_ftScale;
		pos += m_PosObj.transform.position;

        m_Deck_Ear_Obj = GameObject.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
		m_Deck_Ear_Obj.GetComponent<UITexture>().width = tmp.nWidth;
        m_Deck_Ear_Obj.GetComponent<UITexture>().height = tmp.nHeight;
        m_Deck_Ear_Obj.transform.localScale *= m_ftScale;
        m_Deck_Ear_Obj.transform.parent = m_PosObj.transform;
    }

    /// <summary>
    /// Single-layer accessory, same scheme as Change_Deck_Ear.
    /// </summary>
    void Change_Deck_Neck(UnityEngine.Object prefab, ClothingOffset offset)
    {
        if (null == prefab)
        {
            return;
        }

        if (null != m_Deck_Neck_Obj)
        {
            UnityEngine.Object.Destroy(m_Deck_Neck_Obj);
            m_Deck_Neck_Obj = null;
        }

        ClothingOffset tmp = offset;
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
        pos *= 1.0f / 3840.0f * 4.0f;
        pos *= m_ftScale;
		pos += m_PosObj.transform.position;

        m_Deck_Neck_Obj = GameObject.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
		m_Deck_Neck_Obj.GetComponent<UITexture>().width = tmp.nWidth;
        m_Deck_Neck_Obj.GetComponent<UITexture>().height = tmp.nHeight;
        m_Deck_Neck_Obj.transform.localScale *= m_ftScale;
        m_Deck_Neck_Obj.transform.parent = m_PosObj.transform;
    }

    /// <summary>
    /// Clears both bracelet layers before building the front; the back is rebuilt by
    /// Change_Deck_Hand_Back.
    /// </summary>
    void Change_Deck_Hand(UnityEngine.Object prefab, ClothingOffset offset)
    {
        if (null == prefab)
        {
            return;
        }

        if (null != m_Deck_Hand_Obj)
        {
            UnityEngine.Object.Destroy(m_Deck_Hand_Obj);
            m_Deck_Hand_Obj = null;
        }
        if (null != m_Deck_Hand_Back_Obj)
        {
            UnityEngine.Object.Destroy(m_Deck_Hand_Back_Obj);
            m_Deck_Hand_Back_Obj = null;
        }

        ClothingOffset tmp = offset;
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
        pos *= 1.0f / 3840.0f * 4.0f;
        pos *= m_ftScale;
		pos += m_PosObj.transform.position;

        m_Deck_Hand_Obj = GameObject.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
		m_Deck_Hand_Obj.GetComponent<UITexture>().width = tmp.nWidth;
        m_Deck_Hand_Obj.GetComponent<UITexture>().height = tmp.nHeight;
        m_Deck_Hand_Obj.transform.localScale *= m_ftScale;
        m_Deck_Hand_Obj.transform.parent = m_PosObj.transform;
    }

    /// <summary>
    /// Replaces only the bracelet's back layer.
    /// </summary>
    void Change_Deck_Hand_Back(UnityEngine.Object prefab, ClothingOffset offset)
    {
        if (null == prefab)
        {
            return;
        }

        if (null != m_Deck_Hand_Back_Obj)
        {
            UnityEngine.Object.Destroy(m_Deck_Hand_Back_Obj);
            m_Deck_Hand_Back_Obj = null;
        }

        ClothingOffset tmp = offset;
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
        pos *= 1.0f / 3840.0f * 4.0f;
        pos *= m_ftScale;
		pos += m_PosObj.transform.position;

        m_Deck_Hand_Back_Obj = GameObject.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
		m_Deck_Hand_Back_Obj.GetComponent<UITexture>().width = tmp.nWidth;
        m_Deck_Hand_Back_Obj.GetComponent<UITexture>().height = tmp.nHeight;
        m_Deck_Hand_Back_Obj.transform.localScale *= m_ftScale;
        m_Deck_Hand_Back_Obj.transform.parent = m_PosObj.transform;
    }

    /// <summary>
    /// Single-layer waist accessory, same scheme as Change_Deck_Ear.
    /// </summary>
    void Change_Deck_Middle(UnityEngine.Object prefab, ClothingOffset offset)
    {
        if (null == prefab)
        {
            return;
        }

        if (null != m_Deck_Middle_Obj)
        {
            UnityEngine.Object.Destroy(m_Deck_Middle_Obj);
            m_Deck_Middle_Obj = null;
        }

        ClothingOffset tmp = offset;
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
        pos *= 1.0f / 3840.0f * 4.0f;
        pos *= m_ftScale;
		pos += m_PosObj.transform.position;

        m_Deck_Middle_Obj = GameObject.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
		m_Deck_Middle_Obj.GetComponent<UITexture>().width = tmp.nWidth;
        m_Deck_Middle_Obj.GetComponent<UITexture>().height = tmp.nHeight;
        m_Deck_Middle_Obj.transform.localScale *= m_ftScale;
        m_Deck_Middle_Obj.transform.parent = m_PosObj.transform;
    }

    /// <summary>
    /// Single-layer anklet slot, same scheme as Change_Deck_Ear.
    /// </summary>
    void Change_Deck_Leg(UnityEngine.Object prefab, ClothingOffset offset)
    {
        if (null == prefab)
        {
            return;
        }

        if (null != m_Deck_Leg_Obj)
        {
            UnityEngine.Object.Destroy(m_Deck_Leg_Obj);
            m_Deck_Leg_Obj = null;
        }

        ClothingOffset tmp = offset;
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
        pos *= 1.0f / 3840.0f * 4.0f;
        pos *= m_ftScale;
		pos += m_PosObj.transform.position;

        m_Deck_Leg_Obj = GameObject.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
		m_Deck_Leg_Obj.GetComponent<UITexture>().width = tmp.nWidth;
        m_Deck_Leg_Obj.GetComponent<UITexture>().height = tmp.nHeight;
        m_Deck_Leg_Obj.transform.localScale *= m_ftScale;
        m_Deck_Leg_Obj.transform.parent = m_PosObj.transform;
    }

    /// <summary>
    /// Clears both special-slot layers before building the front; the back is rebuilt by
    /// Change_Deck_Other_Back.
    /// </summary>
    void Change_Deck_Other(UnityEngine.Object prefab, ClothingOffset offset)
    {
        if (null == prefab)
        {
            return;
        }

        if (null != m_Deck_Other_Obj)
        {
            UnityEngine.Object.Destroy(m_Deck_Other_Obj);
            m_Deck_Other_Obj = null;
        }
        if (null != m_Deck_Other_Back_Obj)
        {
            UnityEngine.Object.Destroy(m_Deck_Other_Back_Obj);
            m_Deck_Other_Back_Obj = null;
        }

        ClothingOffset tmp = offset;
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
        pos *= 1.0f / 3840.0f * 4.0f;
        pos *= m_ftScale;
		pos += m_PosObj.transform.position;

        m_Deck_Other_Obj = GameObject.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
		m_Deck_Other_Obj.GetComponent<UITexture>().width = tmp.nWidth;
        m_Deck_Other_Obj.GetComponent<UITexture>().height = tmp.nHeight;
        m_Deck_Other_Obj.transform.localScale *= m_ftScale;
        m_Deck_Other_Obj.transform.parent = m_PosObj.transform;
    }

    /// <summary>
    /// Replaces only the special slot's back layer.
    /// </summary>
    void Change_Deck_Other_Back(UnityEngine.Object prefab, ClothingOffset offset)
    {
        if (null == prefab)
        {
            return;
        }

        if (null != m_Deck_Other_Back_Obj)
        {
            UnityEngine.Object.Destroy(m_Deck_Other_Back_Obj);
            m_Deck_Other_Back_Obj = null;
        }

        ClothingOffset tmp = offset;
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
        pos *= 1.0f / 3840.0f * 4.0f;
        pos *= m_ftScale;
		pos += m_PosObj.transform.position;

        m_Deck_Other_Back_Obj = GameObject.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
		m_Deck_Other_Back_Obj.GetComponent<UITexture>().width = tmp.nWidth;
        m_Deck_Other_Back_Obj.GetComponent<UITexture>().height = tmp.nHeight;
        m_Deck_Other_Back_Obj.transform.localScale *= m_ftScale;
        m_Deck_Other_Back_Obj.transform.parent = m_PosObj.transform;
    }

    /// <summary>
    /// Single-layer bag slot. SetClothingResource restarts ScoreStarBAG after this call.
    /// </summary>
    void Change_Deck_Bag(UnityEngine.Object prefab, ClothingOffset offset)
    {
        if (null == prefab)
        {
            return;
        }

        if (null != m_Deck_Bag_Obj)
        {
            UnityEngine.Object.Destroy(m_Deck_Bag_Obj);
            m_Deck_Bag_Obj = null;
        }

        ClothingOffset tmp = offset;
		Vector3 pos = new Vector3 (tmp.nLeft, -tmp.nTop, 0);
        pos *= 1.0f / 3840.0f * 4.0f;
        pos *= m_ftScale;
		pos += m_PosObj.transform.position;

        m_Deck_Bag_Obj = GameObject.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
		m_Deck_Bag_Obj.GetComponent<UITexture>().width = tmp.nWidth;
        m_Deck_Bag_Obj.GetComponent<UITexture>().height = tmp.nHeight;
        m_Deck_Bag_Obj.transform.localScale *= m_ftScale;
        m_Deck_Bag_Obj.transform.parent = m_PosObj.transform;
    }

    /// <summary>
    /// Destroys both coat layers and nulls the fields at once. Destroy takes effect at the end of
    /// the frame, so setting the fields to null is what makes later checks, such as
    /// InitAttire_Detect, treat the slot as empty straight away.
    /// </summary>
    void Debus_Coat()
    {
        if (null != m_Coat_Front_Obj)
        {
            UnityEngine.Object.Destroy(m_Coat_Front_Obj);
            m_Coat_Front_Obj = null;
        }
        if (null != m_Coat_Back_Obj)
        {
            UnityEngine.Object.Destroy(m_Coat_Back_Obj);
            m_Coat_Back_Obj = null;
        }
    }

    /// <summary>
    /// Removes the worn front and back hair only. The placeholder hair reappears only through
    /// InitAttire_Detect.
    /// </summary>
    void Debus_Hair()
    {
        if (null != m_Hair_Front_Obj)
        {
            UnityEngine.Object.Destroy(m_Hair_Front_Obj);
            m_Hair_Front_Obj = null;
        }
        if (null != m_Hair_Back_Obj)
        {
            UnityEngine.Object.Destroy(m_Hair_Back_Obj);
            m_Hair_Back_Obj = null;
        }
    }

    /// <summary>
    /// Removes both one-piece layers without touching the top or bottom.
    /// </summary>
    void Debus_OnePieceDress()
    {
        if (null != m_OnePieceDress_Obj)
        {
            UnityEngine.Object.Destroy(m_OnePieceDress_Obj);
            m_OnePieceDress_Obj = null;
        }
        if (null != m_OnePieceDress_Back_Obj)
        {
            UnityEngine.Object.Destroy(m_OnePieceDress_Back_Obj);
            m_OnePieceDress_Back_Obj = null;
        }
    }

    /// <summary>
    /// Removes both top layers; the bottom and any one-piece are left as they are.
    /// </summary>
    void Debus_UpDress()
    {
        if (null != m_UpDress_Obj)
        {
            UnityEngine.Object.Destroy(m_UpDress_Obj);
            m_UpDress_Obj = null;
        }
        if (null != m_UpDress_Back_Obj)
        {
            UnityEngine.Object.Destroy(m_UpDress_Back_Obj);
            m_UpDress_Back_Obj = null;
        }
    }

    /// <summary>
    /// Removes both bottom layers; the top is left as it is.
    /// </summary>
    void Debus_DownDress()
    {
        if (null != m_DownDress_Obj)
        {
            UnityEngine.Object.Destroy(m_DownDress_Obj);
            m_DownDress_Obj = null;
        }
        if (null != m_DownDress_Back_Obj)
        {
            UnityEngine.Object.Destroy(m_DownDress_Back_Obj);
            m_DownDress_Back_Obj = null;
        }
    }

    /// <summary>
    /// Removes the single socks object, if any.
    /// </summary>
    void Debus_Stocking()
    {
        if (null != m_Stocking_Obj)
        {
            UnityEngine.Object.Destroy(m_Stocking_Obj);
            m_Stocking_Obj = null;
        }
    }

    /// <summary>
    /// Removes the single shoes object, if any.
    /// </summary>
    void Debus_Shoes()
    {
        if (null != m_Shoes_Obj)
        {
            UnityEngine.Object.Destroy(m_Shoes_Obj);
            m_Shoes_Obj = null;
        }
    }

    /// <summary>
    /// Removes both head accessory layers.
    /// </summary>
    void Debus_Deck_Head()
    {
        if (null != m_Deck_Head_Obj)
        {
            UnityEngine.Object.Destroy(m_Deck_Head_Obj);
            m_Deck_Head_Obj = null;
        }
        if (null != m_Deck_Head_Back_Obj)
        {
            UnityEngine.Object.Destroy(m_Deck_Head_Back_Obj);
            m_Deck_Head_Back_Obj = null;
        }
    }

    /// <summary>
    /// Removes the single earring object, if any.
    /// </summary>
    void Debus_Deck_Ear()
    {
        if (null != m_Deck_Ear_Obj)
        {
            UnityEngine.Object.Destroy(m_Deck_Ear_Obj);
            m_Deck_Ear_Obj = null;
        }
    }

    /// <summary>
    /// Removes the single necklace object, if any.
    /// </summary>
    void Debus_Deck_Neck()
    {
        if (null != m_Deck_Neck_Obj)
        {
            UnityEngine.Object.Destroy(m_Deck_Neck_Obj);
            m_Deck_Neck_Obj = null;
        }
    }

    /// <summary>
    /// Removes both bracelet layers.
    /// </summary>
    void Debus_Deck_Hand()
    {
        if (null != m_Deck_Hand_Obj)
        {
            UnityEngine.Object.Destroy(m_Deck_Hand_Obj);
            m_Deck_Hand_Obj = null;
        }
        if (null != m_Deck_Hand_Back_Obj)
        {
            UnityEngine.Object.Destroy(m_Deck_Hand_Back_Obj);
            m_Deck_Hand_Back_Obj = null;
        }
    }

    /// <summary>
    /// Removes the single waist accessory object, if any.
    /// </summary>
    void Debus_Deck_Middle()
    {
        if (null != m_Deck_Middle_Obj)
        {
            UnityEngine.Object.Destroy(m_Deck_Middle_Obj);
            m_Deck_Middle_Obj = null;
        }
    }

    /// <summary>
    /// Removes the single anklet object, if any.
    /// </summary>
    void Debus_Deck_Leg()
    {
        if (null != m_Deck_Leg_Obj)
        {
            UnityEngine.Object.Destroy(m_Deck_Leg_Obj);
            m_Deck_Leg_Obj = null;
        }
    }

    /// <summary>
    /// Removes both special-slot layers.
    /// </summary>
    void Debus_Deck_Other()
    {
        if (null != m_Deck_Other_Obj)
        {
            UnityEngine.Object.Destroy(m_Deck_Other_Obj);
            m_Deck_Other_Obj = null;
        }
        if (null != m_Deck_Other_Back_Obj)
        {
            UnityEngine.Object.Destroy(m_Deck_Other_Back_Obj);
            m_Deck_Other_Back_Obj = null;
        }
    }
    /// <summary>
    /// Removes the bag object. As with every Debus_ method, calling it on an empty slot does
    /// nothing.
    /// </summary>
    void Debus_Deck_Bag()
    {
        if (null != m_Deck_Bag_Obj)
        {
            UnityEngine.Object.Destroy(m_Deck_Bag_Obj);
            m_Deck_Bag_Obj = null;
        }
    }
}
