using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Results are delivered with SendMessage, which only reaches MonoBehaviours on this same
/// GameObject, so the component that implements SetClothingResource must be attached next to this
/// one.
/// </summary>
public class ClothingGetRes : MonoBehaviour {

    /// <summary>
    /// The GameData component is cached on the first LoadClothingRes call. Every Load_ coroutine
    /// reads offsets from it, so none of them may run before that lookup.
    /// </summary>
    private GameData m_GameData;
    

    /// <summary>
    /// This optional object has its local scale set back to (1,1,1) each time a resource set is
    /// returned. If it is left null, the reset is skipped.
    /// </summary>
    public GameObject m_Scale_Obj;


    /// <summary>
    /// The constructor does nothing. m_GameData is resolved lazily on the first LoadClothingRes
    /// call.
    /// </summary>
    public ClothingGetRes() {//类构造函数
    }

    /// <summary>
    /// Decodes nID as part * 1000 + index. For example, 3012 gives part value 3 and index 12, and
    /// the chosen coroutine then builds names ending in -12. The method only starts the load. The
    /// result arrives later through SetClothingResource, or immediately when both bundles are
    /// already cached, because a coroutine that never yields runs to its end inside StartCoroutine.
    /// </summary>
    private void LoadClothingRes(int nID) {

        // The GameData lookup runs before the zero check, so even a call with nID 0 resolves it.
        // It requires an active object tagged GameData that carries a GameData component.
        if (null == m_GameData) {
            m_GameData = GameObject.FindWithTag("GameData").GetComponent<GameData>();
        }
        
        // ID 0 means nothing to load. The method returns without starting a coroutine, so no
        // SetClothingResource message is sent.
        if (0 == nID) return;

        
        // Integer division drops the index: 15007 / 1000 is 15. The cast does not check that 15 is
        // a defined enum member, and any value with no case below falls to default.
        AttireTle.EAvtPart eAvatarPart = (AttireTle.EAvtPart)(nID / 1000);
        // Each case starts its own coroutine on this component, so several parts can load at once.
        // Their SetClothingResource messages arrive in the order the loads finish, not the order
        // they were requested.
        switch (eAvatarPart) {
            case AttireTle.EAvtPart.OVERCOAT: //外套
                StartCoroutine(Load_Coat(nID));
                break;
            case AttireTle.EAvtPart.CLOTH:  //上装
                StartCoroutine(Load_UpDress(nID));
                break;
            case AttireTle.EAvtPart.PANTS: //下装
                StartCoroutine(Load_DownDress(nID));
                break;
            case AttireTle.EAvtPart.DRESS: //连衣裙
                StartCoroutine(Load_OnePieceDress(nID));
                break;
            case AttireTle.EAvtPart.HAIRFRONT: //刘海
                StartCoroutine(Load_Hair(nID));
                break;
            case AttireTle.EAvtPart.SOCKS: //袜子
                StartCoroutine(Load_Stocking(nID));
                break;
            case AttireTle.EAvtPart.SHOOES: //鞋子
                StartCoroutine(Load_Shoes(nID));
                break;
            case AttireTle.EAvtPart.HEADDRESS: //发饰
                StartCoroutine(Load_Deck_Head(nID));
                break;
            case AttireTle.EAvtPart.EARRINGS: //耳饰
                StartCoroutine(Load_Deck_Ear(nID));
                break;
            case AttireTle.EAvtPart.NECKLACE: //颈饰
                StartCoroutine(Load_Deck_Neck(nID));
                break;
            case AttireTle.EAvtPart.BRACELET: //手饰
                StartCoroutine(Load_Deck_Hand(nID));
                break;
            case AttireTle.EAvtPart.WAISTDEC: //腰饰
                StartCoroutine(Load_Deck_Middle(nID));
                break;
            case AttireTle.EAvtPart.ANKLET: //腿饰
                StartCoroutine(Load_Deck_Leg(nID));
                break;
            case AttireTle.EAvtPart.SPECIAL: //其它
                StartCoroutine(Load_Deck_Other(nID));
                break;
            case AttireTle.EAvtPart.BAG: //包
                StartCoroutine(Load_Deck_Bag(nID));
                break;
            // Part values with no loader do nothing: nothing is downloaded, logged or sent.
            default:
                break;
        }
    }

    private string GetPath(string strName) {
        string path;
        if (Application.platform == RuntimePlatform.WindowsEditor) {
            path = "file:///" + Application.persistentDataPath + "/" + strName + ".unity3d";
        } else {
            path = "file://" + Application.persistentDataPath + "/" + strName + ".unity3d";
        }
        return path;
    }

    /// <summary>
    /// Packs the loaded prefabs and offsets into one ClothingResInfo for the receiver. Either
    /// prefab may be null when its bundle failed to load. For single-sided parts prefab_1 is null
    /// and offset_1 is a fresh ClothingOffset.
    /// </summary>
    private void ReturnResource(int nID, UnityEngine.Object prefab_0, UnityEngine.Object prefab_1, ClothingOffset offset_0, ClothingOffset offset_1) {
        ClothingResInfo info = new ClothingResInfo();
        info.nID = nID;
        info.prefab_0 = prefab_0;
        info.prefab_1 = prefab_1;
        info.offset_0 = offset_0;
        info.offset_1 = offset_1;


        //缩放重置
        if (null != m_Scale_Obj) {
            // The scale is reset before the message goes out, so the receiver places the new
            // pieces at unit scale.
            m_Scale_Obj.transform.localScale = new Vector3(1, 1, 1);
        }

        // Calls SetClothingResource on every component of this GameObject that defines it.
        // DontRequireReceiver means no error is raised if none does, and the result is then simply
        // dropped.
        SendMessage("SetClothingResource", info, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Loads the coat's front and back pieces in sequence. Each side follows the same steps as the
    /// other loaders: look up the offset by image name, reuse a cached bundle if one exists,
    /// otherwise download it and record it in info. After both sides, the set is sent out and the
    /// info is stored under nID so a later load can skip the downloads.
    /// </summary>
    private IEnumerator Load_Coat(int nID) {//读取外套
        // The remainder is the variant number: 3012 % 1000 is 12. It is inserted into both the
        // offset key and the bundle file name.
        int nIndex = nID % 1000;

        UnityEngine.Object prefab_0 = null;
        ClothingOffset offset_0 = new ClothingOffset();
        UnityEngine.Object prefab_1 = null;
        ClothingOffset offset_1 = new ClothingOffset();

        
        // This returns whatever bundles were recorded under this exact nID by an earlier load. A
        // non-null ab_0 or ab_1 here lets that side skip its download.
        S_AssetBundleInfo info = ClothingResManager.GetInit().GetAssetBundleInfo(nID);
        // The offset is looked up whether or not the bundle loads, so a failed bundle still
        // reports its offset alongside a null prefab.
        offset_0 = m_GameData.GetClothingOffset("coat-front-" + nIndex + ".png");
        // Cache hit: the main asset is taken from the already-loaded bundle without any file
        // access or yield.
        if (null != info.ab_0) {
            prefab_0 = info.ab_0.mainAsset;
        } else {
            WWW www_0 = new WWW(GetPath("prefab-coat-front-" + nIndex));
            // Yielding on WWW suspends the coroutine until the file read completes. Other parts'
            // coroutines keep running in the meantime.
            yield return www_0;
            // Both checks are needed: an empty error is not enough if the data was not a valid
            // bundle, in which case assetBundle is null.
            if (null == www_0.error && null != www_0.assetBundle) { //加载prefab-coat-front-xxx
                prefab_0 = www_0.assetBundle.mainAsset;
                // Recording the bundle in info is what lets the AddAssetBundleInfo call at the end
                // make later loads of this ID reuse it.
                info.ab_0 = www_0.assetBundle;
            } else {
                // On failure only a log line is written. prefab_0 stays null, and the coroutine
                // goes on to the back piece and still sends a result.
                DebugLogManager.Log("Load Error " + www_0.error);
            }
        }

       
        // The back offset key uses the same index with "back" in place of "front", for example
        // coat-back-12.png.
        offset_1 = m_GameData.GetClothingOffset("coat-back-" + nIndex + ".png");
        if (null != info.ab_1) {
            prefab_1 = info.ab_1.mainAsset;
        } else {
            // The back bundle is requested only after the front one has finished, so an uncached
            // coat costs two file reads in a row.
            WWW www_1 = new WWW(GetPath("prefab-coat-back-" + nIndex));
            yield return www_1;
            if (null == www_1.error && null != www_1.assetBundle) { //加载prefab-coat-back-xxx
                prefab_1 = www_1.assetBundle.mainAsset;
                info.ab_1 = www_1.assetBundle;
            } else {
                    DebugLogManager.Log("Load Error " + www_1.error);
            }
        }
        
        
        // The result is sent before the bundle info is stored. A receiver that starts another load
        // of the same ID from inside SetClothingResource would still find the older cache entry.
        ReturnResource(nID, prefab_0, prefab_1, offset_0, offset_1);
        // Whatever the bundles in info are at this point, successful or still null, they are
        // stored under nID. A side that failed is tried again on the next load because its slot is
        // still null.
        ClothingResManager.GetInit().AddAssetBundleInfo(nID, info);
    }

    /// <summary>
    /// Works like Load_Coat, using hair-front-/hair-back- offset keys and
    /// prefab-hair-front-/prefab-hair-back- bundle files.
    /// </summary>
    private IEnumerator Load_Hair(int nID) { //刘海
        int nIndex = nID % 1000;

        UnityEngine.Object prefab_0 = null;
        ClothingOffset offset_0 = new ClothingOffset();
        UnityEngine.Object prefab_1 = null;
        ClothingOffset offset_1 = new ClothingOffset();


        S_AssetBundleInfo info = ClothingResManager.GetInit().GetAssetBundleInfo(nID);

        offset_0 = m_GameData.GetClothingOffset("hair-front-" + nIndex + ".png");
        if (null != info.ab_0) {
            prefab_0 = info.ab_0.mainAsset;
        } else {
            WWW www_0 = new WWW(GetPath("prefab-hair-front-" + nIndex));
            yield return www_0;
            if (null == www_0.error && null != www_0.assetBundle) {
                prefab_0 = www_0.assetBundle.mainAsset;
                info.ab_0 = www_0.assetBundle;
            } else {
                    DebugLogManager.Log("Load Error " + www_0.error);
            }
        }

        offset_1 = m_GameData.GetClothingOffset("hair-back-" + nIndex + ".png");
        if (null != info.ab_1) {
            prefab_1 = info.ab_1.mainAsset;
        } else {
            WWW www_1 = new WWW(GetPath("prefab-hair-back-" + nIndex));
            yield return www_1;
            if (null == www_1.error && null != www_1.assetBundle) {
                prefab_1 = www_1.assetBundle.mainAsset;
                info.ab_1 = www_1.assetBundle;
            } else {
                    DebugLogManager.Log("Load Error " + www_1.error);
            }
        }
        
        
        ReturnResource(nID, prefab_0, prefab_1, offset_0, offset_1);
        ClothingResManager.GetInit().AddAssetBundleInfo(nID, info);
    } 

    /// <summary>
    /// Two-sided like Load_Coat. The front names have no "front" word: one-piece-dress-12.png and
    /// prefab-one-piece-dress-12, while the back uses one-piece-dress-back-.
    /// </summary>
    private IEnumerator Load_OnePieceDress(int nID) { //连衣裙
        int nIndex = nID % 1000;

        UnityEngine.Object prefab_0 = null;
        ClothingOffset offset_0 = new ClothingOffset();
        UnityEngine.Object prefab_1 = null;
        ClothingOffset offset_1 = new ClothingOffset();


        S_AssetBundleInfo info = ClothingResManager.GetInit().GetAssetBundleInfo(nID);

        offset_0 = m_GameData.GetClothingOffset("one-piece-dress-" + nIndex + ".png");
        if (null != info.ab_0) {
            prefab_0 = info.ab_0.mainAsset;
        } else {
            WWW www_0 = new WWW(GetPath("prefab-one-piece-dress-" + nIndex));
            yield return www_0;
            if (null == www_0.error && null != www_0.assetBundle) {
                prefab_0 = www_0.assetBundle.mainAsset;
                info.ab_0 = www_0.assetBundle;
            } else {
                    DebugLogManager.Log("Load Error " + www_0.error);
            }
        }

        offset_1 = m_GameData.GetClothingOffset("one-piece-dress-back-" + nIndex + ".png");
        if (null != info.ab_1) {
            prefab_1 = info.ab_1.mainAsset;
        } else {
            WWW www_1 = new WWW(GetPath("prefab-one-piece-dress-back-" + nIndex));
            yield return www_1;
            if (null == www_1.error && null != www_1.assetBundle) {
                prefab_1 = www_1.assetBundle.mainAsset;
                info.ab_1 = www_1.assetBundle;
            } else {
                    DebugLogManager.Log("Load Error " + www_1.error);
            }
        }
        
        
        ReturnResource(nID, prefab_0, prefab_1, offset_0, offset_1);
        ClothingResManager.GetInit().AddAssetBundleInfo(nID, info);
    } 

    /// <summary>
    /// Two-sided like Load_Coat. The front uses up-dress-&lt;index&gt; and the back adds "-back",
    /// as in up-dress-back-12.png.
    /// </summary>
    private IEnumerator Load_UpDress(int nID) { //上装
        int nIndex = nID % 1000;

        UnityEngine.Object prefab_0 = null;
        ClothingOffset offset_0 = new ClothingOffset();
        UnityEngine.Object prefab_1 = null;
        ClothingOffset offset_1 = new ClothingOffset();


        S_AssetBundleInfo info = ClothingResManager.GetInit().GetAssetBundleInfo(nID);

        offset_0 = m_GameData.GetClothingOffset("up-dress-" + nIndex + ".png");
        if (null != info.ab_0) {
            prefab_0 = info.ab_0.mainAsset;
        } else {
            WWW www_0 = new WWW(GetPath("prefab-up-dress-" + nIndex));
            yield return www_0;
            if (null == www_0.error && null != www_0.assetBundle) {
                prefab_0 = www_0.assetBundle.mainAsset;
                info.ab_0 = www_0.assetBundle;
            } else {
                    DebugLogManager.Log("Load Error " + www_0.error);
            }
        }


        offset_1 = m_GameData.GetClothingOffset("up-dress-back-" + nIndex + ".png");
        if (null != info.ab_1) {
            prefab_1 = info.ab_1.mainAsset;
        } else {
            WWW www_1 = new WWW(GetPath("prefab-up-dress-back-" + nIndex));
            yield return www_1;
            if (null == www_1.error && null != www_1.assetBundle) {
                prefab_1 = www_1.assetBundle.mainAsset;
                info.ab_1 = www_1.assetBundle;
            } else {
                    DebugLogManager.Log("Load Error " + www_1.error);
            }
        }
        
        ReturnResource(nID, prefab_0, prefab_1, offset_0, offset_1);
        ClothingResManager.GetInit().AddAssetBundleInfo(nID, info);
    }

    /// <summary>
    /// Two-sided like Load_Coat, with down-dress-&lt;index&gt; for the front and
    /// down-dress-back-&lt;index&gt; for the back.
    /// </summary>
    private IEnumerator Load_DownDress(int nID) { //下装
        int nIndex = nID % 1000;

        UnityEngine.Object prefab_0 = null;
        ClothingOffset offset_0 = new ClothingOffset();
        UnityEngine.Object prefab_1 = null;
        ClothingOffset offset_1 = new ClothingOffset();


        S_AssetBundleInfo info = ClothingResManager.GetInit().GetAssetBundleInfo(nID);

        offset_0 = m_GameData.GetClothingOffset("down-dress-" + nIndex + ".png");
        if (null != info.ab_0) {
            prefab_0 = info.ab_0.mainAsset;
        } else {
            WWW www_0 = new WWW(GetPath("prefab-down-dress-" + nIndex));
            yield return www_0;
            if (null == www_0.error && null != www_0.assetBundle) {
                prefab_0 = www_0.assetBundle.mainAsset;
                info.ab_0 = www_0.assetBundle;
            } else {
                    DebugLogManager.Log("Load Error " + www_0.error);
            }
        }

        offset_1 = m_GameData.GetClothingOffset("down-dress-back-" + nIndex + ".png");
        if (null != info.ab_1) {
            prefab_1 = info.ab_1.mainAsset;
        } else {
            WWW www_1 = new WWW(GetPath("prefab-down-dress-back-" + nIndex));
            yield return www_1;
            if (null == www_1.error && null != www_1.assetBundle) {
                prefab_1 = www_1.assetBundle.mainAsset;
                info.ab_1 = www_1.assetBundle;
            } else {
                    DebugLogManager.Log("Load Error " + www_1.error);
            }
        }
       
        ReturnResource(nID, prefab_0, prefab_1, offset_0, offset_1);
        ClothingResManager.GetInit().AddAssetBundleInfo(nID, info);
    }

    /// <summary>
    /// Single-sided part: only the front offset and bundle are loaded. prefab_1 and offset_1 keep
    /// their initial null and new ClothingOffset values, and info.ab_1 is left untouched.
    /// </summary>
    private IEnumerator Load_Stocking(int nID) { //袜子
        int nIndex = nID %  1000;

        UnityEngine.Object prefab_0 = null;
        ClothingOffset offset_0 = new ClothingOffset();
        UnityEngine.Object prefab_1 = null;
        ClothingOffset offset_1 = new ClothingOffset();

        S_AssetBundleInfo info = ClothingResManager.GetInit().GetAssetBundleInfo(nID);

        offset_0 = m_GameData.GetClothingOffset("stocking-" + nIndex + ".png");
        if (null != info.ab_0) {
            prefab_0 = info.ab_0.mainAsset;
        } else {
            WWW www_0 = new WWW(GetPath("prefab-stocking-" + nIndex));
            yield return www_0;
            if (null == www_0.error && null != www_0.assetBundle) {
                prefab_0 = www_0.assetBundle.mainAsset;
                info.ab_0 = www_0.assetBundle;
            } else {
                    DebugLogManager.Log("Load Error " + www_0.error);
            }
        }

        // The receiver gets a null prefab_1 here, which it has to accept as "no back piece" rather
        // than as a load failure.
        ReturnResource(nID, prefab_0, prefab_1, offset_0, offset_1);
        ClothingResManager.GetInit().AddAssetBundleInfo(nID, info);
    } 

    /// <summary>
    /// Single-sided like Load_Stocking, loading shoes-&lt;index&gt;.png and
    /// prefab-shoes-&lt;index&gt;.
    /// </summary>
    private IEnumerator Load_Shoes(int nID) { //鞋子
        int nIndex = nID % 1000;

        UnityEngine.Object prefab_0 = null;
        ClothingOffset offset_0 = new ClothingOffset();
        UnityEngine.Object prefab_1 = null;
        ClothingOffset offset_1 = new ClothingOffset();


        S_AssetBundleInfo info = ClothingResManager.GetInit().GetAssetBundleInfo(nID);

        offset_0 = m_GameData.GetClothingOffset("shoes-" + nIndex + ".png");
        if (null != info.ab_0) {
            prefab_0 = info.ab_0.mainAsset;
        } else {
            WWW www_0 = new WWW(GetPath("prefab-shoes-" + nIndex));
            yield return www_0;
            if (null == www_0.error && null != www_0.assetBundle) {
                prefab_0 = www_0.assetBundle.mainAsset;
                info.ab_0 = www_0.assetBundle;
            } else {
                    DebugLogManager.Log("Load Error " + www_0.error);
            }
        }
        
        ReturnResource(nID, prefab_0, prefab_1, offset_0, offset_1);
        ClothingResManager.GetInit().AddAssetBundleInfo(nID, info);
    } 


    //发饰
    private IEnumerator Load_Deck_Head(int nID) {
        // Two-sided head accessory: deck-head-<index> for the front and deck-head-back-<index> for
        // the back, following the same cache-then-download steps as Load_Coat.
        int nIndex = nID % 1000;

        UnityEngine.Object prefab_0 = null;
        ClothingOffset offset_0 = new ClothingOffset();
        UnityEngine.Object prefab_1 = null;
        ClothingOffset offset_1 = new ClothingOffset();

        S_AssetBundleInfo info = ClothingResManager.GetInit().GetAssetBundleInfo(nID);

        offset_0 = m_GameData.GetClothingOffset("deck-head-" + nIndex + ".png");
        if (null != info.ab_0) {
            prefab_0 = info.ab_0.mainAsset;
        } else {
            WWW www_0 = new WWW(GetPath("prefab-deck-head-" + nIndex));
            yield return www_0;
            if (null == www_0.error && null != www_0.assetBundle) {
                prefab_0 = www_0.assetBundle.mainAsset;
                info.ab_0 = www_0.assetBundle;
            } else {
                    DebugLogManager.Log("Load Error " + www_0.error);
            }
        }

        offset_1 = m_GameData.GetClothingOffset("deck-head-back-" + nIndex + ".png");
        if (null != info.ab_1) {
            prefab_1 = info.ab_1.mainAsset;
        } else {
            // The name www_0 is reused here, which compiles because each else block is its own
            // scope. This request still fills prefab_1 and info.ab_1.
            WWW www_0 = new WWW(GetPath("prefab-deck-head-back-" + nIndex));
            yield return www_0;
            if (null == www_0.error && null != www_0.assetBundle) {
                prefab_1 = www_0.assetBundle.mainAsset;
                info.ab_1 = www_0.assetBundle;
            } else {
                    DebugLogManager.Log("Load Error " + www_0.error);
            }
        }
        ReturnResource(nID, prefab_0, prefab_1, offset_0, offset_1);
        ClothingResManager.GetInit().AddAssetBundleInfo(nID, info);
    }

    //耳饰
    private IEnumerator Load_Deck_Ear(int nID) {

        // Single-sided ear accessory. Only deck-ear-<index> is loaded, and the back slot is sent
        // as null with a default offset.
        int nIndex = nID % 1000;

        
        UnityEngine.Object prefab_0 = null;
        ClothingOffset offset_0 = new ClothingOffset();
        UnityEngine.Object prefab_1 = null;
        ClothingOffset offset_1 = new ClothingOffset();

        S_AssetBundleInfo info = ClothingResManager.GetInit().GetAssetBundleInfo(nID);

        offset_0 = m_GameData.GetClothingOffset("deck-ear-" + nIndex + ".png");
        if (null != info.ab_0) {
            prefab_0 = info.ab_0.mainAsset;
        } else {
            WWW www_0 = new WWW(GetPath("prefab-deck-ear-" + nIndex));
            yield return www_0;
            if (null == www_0.error && null != www_0.assetBundle) {
                prefab_0 = www_0.assetBundle.mainAsset;
                info.ab_0 = www_0.assetBundle;
            } else {
                    DebugLogManager.Log("Load Error " + www_0.error);
            }
        }

        ReturnResource(nID, prefab_0, prefab_1, offset_0, offset_1);
        ClothingResManager.GetInit().AddAssetBundleInfo(nID, info);
    }

    //颈饰
    private IEnumerator Load_Deck_Neck(int nID) {

        // Single-sided neck accessory, loading deck-neck-<index>.png and prefab-deck-neck-<index>.
        // Its back slot stays empty.
        int nIndex = nID % 1000;
        
        
        UnityEngine.Object prefab_0 = null;
        ClothingOffset offset_0 = new ClothingOffset();
        UnityEngine.Object prefab_1 = null;
        ClothingOffset offset_1 = new ClothingOffset();

        
        S_AssetBundleInfo info = ClothingResManager.GetInit().GetAssetBundleInfo(nID);
        
        offset_0 = m_GameData.GetClothingOffset("deck-neck-" + nIndex + ".png");
        if (null != info.ab_0) {
            prefab_0 = info.ab_0.mainAsset;
        } else {
            WWW www_0 = new WWW(GetPath("prefab-deck-neck-" + nIndex));
            yield return www_0;
            if (null == www_0.error && null != www_0.assetBundle) {
                prefab_0 = www_0.assetBundle.mainAsset;
                info.ab_0 = www_0.assetBundle;
            } else {
                    DebugLogManager.Log("Load Error " + www_0.error);
            }
        }
        
        ReturnResource(nID, prefab_0, prefab_1, offset_0, offset_1);
        ClothingResManager.GetInit().AddAssetBundleInfo(nID, info);
        
    }

    //手饰
    private IEnumerator Load_Deck_Hand(int nID) {

        // Two-sided hand accessory: deck-hand-<index> for the front and deck-hand-back-<index> for
        // the back, loaded one after the other.
        int nIndex = nID % 1000;


        UnityEngine.Object prefab_0 = null;
        ClothingOffset offset_0 = new ClothingOffset();
        UnityEngine.Object prefab_1 = null;
        ClothingOffset offset_1 = new ClothingOffset();

        S_AssetBundleInfo info = ClothingResManager.GetInit().GetAssetBundleInfo(nID);

        offset_0 = m_GameData.GetClothingOffset("deck-hand-" + nIndex + ".png");
        if (null != info.ab_0) {
            prefab_0 = info.ab_0.mainAsset;
        } else {
            WWW www_0 = new WWW(GetPath("prefab-deck-hand-" + nIndex));
            yield return www_0;
            if (null == www_0.error && null != www_0.assetBundle) {
                prefab_0 = www_0.assetBundle.mainAsset;
                info.ab_0 = www_0.assetBundle;
            } else {
                    DebugLogManager.Log("Load Error " + www_0.error);
            }
        }

        offset_1 = m_GameData.GetClothingOffset("deck-hand-back-" + nIndex + ".png");
        if (null != info.ab_1) {
            prefab_1 = info.ab_1.mainAsset;
        } else {
            // As in Load_Deck_Head, the reused name www_0 belongs to this block only and loads the
            // back bundle into prefab_1 and ab_1.
            WWW www_0 = new WWW(GetPath("prefab-deck-hand-back-" + nIndex));
            yield return www_0;
            if (null == www_0.error && null != www_0.assetBundle) {
                prefab_1 = www_0.assetBundle.mainAsset;
                info.ab_1 = www_0.assetBundle;
            } else {
                    DebugLogManager.Log("Load Error " + www_0.error);
            }
        }
        
        ReturnResource(nID, prefab_0, prefab_1, offset_0, offset_1);
        ClothingResManager.GetInit().AddAssetBundleInfo(nID, info);
        
    }

    //腰饰
    private IEnumerator Load_Deck_Middle(int nID) {

        // Single-sided waist accessory, loading deck-middle-<index>.png and
        // prefab-deck-middle-<index>.
        int nIndex = nID % 1000;


        UnityEngine.Object prefab_0 = null;
        ClothingOffset offset_0 = new ClothingOffset();
        UnityEngine.Object prefab_1 = null;
        ClothingOffset offset_1 = new ClothingOffset();

        S_AssetBundleInfo info = ClothingResManager.GetInit().GetAssetBundleInfo(nID);

        offset_0 = m_GameData.GetClothingOffset("deck-middle-" + nIndex + ".png");
        if (null != info.ab_0) {
            prefab_0 = info.ab_0.mainAsset;
        } else {
            WWW www_0 = new WWW(GetPath("prefab-deck-middle-" + nIndex));
            yield return www_0;
            if (null == www_0.error && null != www_0.assetBundle) {
                prefab_0 = www_0.assetBundle.mainAsset;
                info.ab_0 = www_0.assetBundle;
            } else {
                    DebugLogManager.Log("Load Error " + www_0.error);
            }
        }
        
        ReturnResource(nID, prefab_0, prefab_1, offset_0, offset_1);
        ClothingResManager.GetInit().AddAssetBundleInfo(nID, info);
        
    }

    //腿饰
    private IEnumerator Load_Deck_Leg(int nID) {

        // Single-sided leg accessory, loading deck-leg-<index>.png and prefab-deck-leg-<index>.
        // The back values are passed as null and a default offset.
        int nIndex = nID % 1000;

        UnityEngine.Object prefab_0 = null;
        ClothingOffset offset_0 = new ClothingOffset();
        UnityEngine.Object prefab_1 = null;
        ClothingOffset offset_1 = new ClothingOffset();

        S_AssetBundleInfo info = ClothingResManager.GetInit().GetAssetBundleInfo(nID);

        offset_0 = m_GameData.GetClothingOffset("deck-leg-" + nIndex + ".png");
        if (null != info.ab_0) {
            prefab_0 = info.ab_0.mainAsset;
        } else {
            WWW www_0 = new WWW(GetPath("prefab-deck-leg-" + nIndex));
            yield return www_0;
            if (null == www_0.error && null != www_0.assetBundle) {
                prefab_0 = www_0.assetBundle.mainAsset;
                info.ab_0 = www_0.assetBundle;
            } else {
                    DebugLogManager.Log("Load Error " + www_0.error);
            }
        }
        
        ReturnResource(nID, prefab_0, prefab_1, offset_0, offset_1);
        ClothingResManager.GetInit().AddAssetBundleInfo(nID, info);
        
    }

    //特殊
    private IEnumerator Load_Deck_Other(int nID) {

        // Two-sided loader for the SPECIAL part: deck-other-<index> for the front and
        // deck-other-back-<index> for the back.
        int nIndex = nID % 1000;

        UnityEngine.Object prefab_0 = null;
        ClothingOffset offset_0 = new ClothingOffset();
        UnityEngine.Object prefab_1 = null;
        ClothingOffset offset_1 = new ClothingOffset();


        S_AssetBundleInfo info = ClothingResManager.GetInit().GetAssetBundleInfo(nID);

        offset_0 = m_GameData.GetClothingOffset("deck-other-" + nIndex + ".png");
        if (null != info.ab_0) {
            prefab_0 = info.ab_0.mainAsset;
        } else {
            WWW www_0 = new WWW(GetPath("prefab-deck-other-" + nIndex));
            yield return www_0;
            if (null == www_0.error && null != www_0.assetBundle) {
                prefab_0 = www_0.assetBundle.mainAsset;
                info.ab_0 = www_0.assetBundle;
            } else {
                    DebugLogManager.Log("Load Error " + www_0.error);
            }
        }

        offset_1 = m_GameData.GetClothingOffset("deck-other-back-" + nIndex + ".png");
        if (null != info.ab_1) {
            prefab_1 = info.ab_1.mainAsset;
        } else {
            // This is the back-side request. Its result goes to prefab_1 and info.ab_1 even though
            // the local variable is named www_0.
            WWW www_0 = new WWW(GetPath("prefab-deck-other-back-" + nIndex));
            yield return www_0;
            if (null == www_0.error && null != www_0.assetBundle) {
                prefab_1 = www_0.assetBundle.mainAsset;
                info.ab_1 = www_0.assetBundle;
            } else {
                    DebugLogManager.Log("Load Error " + www_0.error);
            }
        }
       
        ReturnResource(nID, prefab_0, prefab_1, offset_0, offset_1);
        ClothingResManager.GetInit().AddAssetBundleInfo(nID, info);
    }

    //包
    private IEnumerator Load_Deck_Bag(int nID) {

        // Single-sided bag loader, using deck-bag-<index>.png and prefab-deck-bag-<index>. As with
        // the other single-sided parts, only ab_0 can be filled in the stored info.
        int nIndex = nID % 1000;

        UnityEngine.Object prefab_0 = null;
        ClothingOffset offset_0 = new ClothingOffset();
        UnityEngine.Object prefab_1 = null;
        ClothingOffset offset_1 = new ClothingOffset();

        S_AssetBundleInfo info = ClothingResManager.GetInit().GetAssetBundleInfo(nID);

        offset_0 = m_GameData.GetClothingOffset("deck-bag-" + nIndex + ".png");
        if (null != info.ab_0) {
            prefab_0 = info.ab_0.mainAsset;
        } else {
            WWW www_0 = new WWW(GetPath("prefab-deck-bag-" + nIndex));
            yield return www_0;
            if (null == www_0.error && null != www_0.assetBundle) {
                prefab_0 = www_0.assetBundle.mainAsset;
                info.ab_0 = www_0.assetBundle;
            } else {
                    DebugLogManager.Log("Load Error " + www_0.error);
            }
        }
        
        // The bag result is sent even if its bundle failed to load, so the receiver may get a null
        // prefab_0 with a valid offset.
        ReturnResource(nID, prefab_0, prefab_1, offset_0, offset_1);
        ClothingResManager.GetInit().AddAssetBundleInfo(nID, info);
        
    }

}
