/// <summary>
/// 成就项
/// </summary>
public class Achieve
{
    /// <summary>
    /// Display name and description text; both start as empty strings rather than null.
    /// </summary>
    public string strAchieveName = string.Empty;
    public string strAchieveDesc = string.Empty;
    public int nAchieveID;
    /// <summary>
    /// OnAction casts this to ELadiesCensusIndx to pick its branch. Several branches serve more
    /// than one type, and inside them the code compares this raw value with the literals 11, 12,
    /// 19–26 and 28–35 to decide whether an event counts toward this particular achievement.
    /// </summary>
    public int nAchieveExpType;
    /// <summary>
    /// Target count. OnAction ignores events once nProgress reaches it, and clamps nProgress down
    /// to it after every update.
    /// </summary>
    public int nAchieveExpParam;
    public int nAchievePrizeType;
    public int nAchievePrizeParam1;
    public int nAchievePrizeParam2;

    /// <summary>
    /// Current count toward nAchieveExpParam. The ownership branches overwrite it with a fresh
    /// count from the depot. The other branches add to it.
    /// </summary>
    public int nProgress = 0;

    /// <summary>
    /// Created with each instance, so a new Achieve never has a null status.
    /// </summary>
    public LadiesAchieveStatus status = new LadiesAchieveStatus();


    /// <summary>
    /// 成就处理方法
    /// </summary>
    /// <param name="param">less parameter</param>
    /// <param name="val">more parameter</param>
    public void OnAction(int param, int val)
    {
        // A finished achievement is frozen. For example, with target 10 and progress 10 the call
        // returns before any branch runs, so later ownership recounts cannot change the stored
        // value.
        if (nProgress >= nAchieveExpParam)
        {
            return;
        }



        int old = nProgress;

        // Types not named in the switch reach the default branch, which only logs.
        ELadiesCensusIndx achieve = (ELadiesCensusIndx)nAchieveExpType;

        switch (achieve)
        {
            // For the single-part ownership branches, param is an attire template id. When that
            // template's part matches the branch, progress is recomputed from the depot rather
            // than incremented. For example, 5 hair items with 3 active gives nProgress = 3.
            case ELadiesCensusIndx.ECENSUSINDX_CLOTHDEPOT_OWNHAIR:            //【服装库】拥有XX发型
                {
                    AttireTle tle = Singleton<AttireTleHelper>.InStance().FindAttireTle(param);
                    // An event for an attire of a different part leaves this achievement's
                    // progress untouched.
                    if (tle.nPart == (int)AttireTle.EAvtPart.HAIRFRONT)
                    {
                        AttireInst[] attires = Singleton<AttrireDepotHelper>.InStance().FindAttireTypeDepot((AttireTle.EAvtPart)tle.nPart);

                        // With no depot array for the part, progress keeps its previous value.
                        if (attires != null)
                        {
                            int cnt = 0;

                            for (int i = 0; i < attires.Length; i++)
                            {
                                // Only items with a nonzero nActiveFlag are counted.
                                if (attires[i].nActiveFlag == 0) continue;

                                cnt++;
                            }

                            // Assigning rather than adding makes progress mirror the current
                            // active count, so it can also go down if fewer items are active than
                            // before.
                            nProgress = cnt;
                        }                        
                    }
                    
                    break;
                }

            // Same recount as the hair branch, restricted to dress items.
            case ELadiesCensusIndx.ECENSUSINDX_CLOTHDEPOT_OWNDRESS:            //【服装库】拥有XX连衣裙
                {
                    AttireTle tle = Singleton<AttireTleHelper>.InStance().FindAttireTle(param);
                    if (tle.nPart == (int)AttireTle.EAvtPart.DRESS)
                    {
                        AttireInst[] attires = Singleton<AttrireDepotHelper>.InStance().FindAttireTypeDepot((AttireTle.EAvtPart)tle.nPart);

                        if (attires != null)
                        {
                            int cnt = 0;

                            for (int i = 0; i < attires.Length; i++)
                            {
                                if (attires[i].nActiveFlag == 0) continue;

                                cnt++;
                            }

                            nProgress = cnt;
                        }
                    }

                    break;
                }

            // Same recount, restricted to overcoat items.
            case ELadiesCensusIndx.ECENSUSINDX_CLOTHDEPOT_OWNOVERCOAT:         //【服装库】拥有XX外套
                {
                    AttireTle tle = Singleton<AttireTleHelper>.InStance().FindAttireTle(param);
                    if (tle.nPart == (int)AttireTle.EAvtPart.OVERCOAT)
                    {
                        AttireInst[] attires = Singleton<AttrireDepotHelper>.InStance().FindAttireTypeDepot((AttireTle.EAvtPart)tle.nPart);

                        if (attires != null)
                        {
                            int cnt = 0;

                            for (int i = 0; i < attires.Length; i++)
                            {
                                if (attires[i].nActiveFlag == 0) continue;

                                cnt++;
                            }

                            nProgress = cnt;
                        }
                    }

                    break;
                }

            // Same recount, restricted to CLOTH items.
            case ELadiesCensusIndx.ECENSUSINDX_CLOTHDEPOT_OWNCLOTH:            //【服装库】拥有XX上衣
                {
                    AttireTle tle = Singleton<AttireTleHelper>.InStance().FindAttireTle(param);
                    if (tle.nPart == (int)AttireTle.EAvtPart.CLOTH)
                    {
                        AttireInst[] attires = Singleton<AttrireDepotHelper>.InStance().FindAttireTypeDepot((AttireTle.EAvtPart)tle.nPart);

                        if (attires != null)
                        {
                            int cnt = 0;

                            for (int i = 0; i < attires.Length; i++)
                            {
                                if (attires[i].nActiveFlag == 0) continue;

                                cnt++;
                            }

                            nProgress = cnt;
                        }
                    }

                    break;
                }

            // Same recount, restricted to PANTS items.
            case ELadiesCensusIndx.ECENSUSINDX_CLOTHDEPOT_OWNPANTS:            //【服装库】拥有XX下装
                {
                    AttireTle tle = Singleton<AttireTleHelper>.InStance().FindAttireTle(param);
                    if (tle.nPart == (int)AttireTle.EAvtPart.PANTS)
                    {
                        AttireInst[] attires = Singleton<AttrireDepotHelper>.InStance().FindAttireTypeDepot((AttireTle.EAvtPart)tle.nPart);

                        if (attires != null)
                        {
                            int cnt = 0;

                            for (int i = 0; i < attires.Length; i++)
                            {
                                if (attires[i].nActiveFlag == 0) continue;

                                cnt++;
                            }

                            nProgress = cnt;
                        }
                    }

                    break;
                }

            // Same recount, restricted to SOCKS items.
            case ELadiesCensusIndx.ECENSUSINDX_CLOTHDEPOT_OWNSOCKS:            //【服装库】拥有XX袜子
                {
                    AttireTle tle = Singleton<AttireTleHelper>.InStance().FindAttireTle(param);
                    if (tle.nPart == (int)AttireTle.EAvtPart.SOCKS)
                    {
                        AttireInst[] attires = Singleton<AttrireDepotHelper>.InStance().FindAttireTypeDepot((AttireTle.EAvtPart)tle.nPart);

                        if (attires != null)
                        {
                            int cnt = 0;

                            for (int i = 0; i < attires.Length; i++)
                            {
                                if (attires[i].nActiveFlag == 0) continue;

                                cnt++;
                            }

                            nProgress = cnt;
                        }
                    }

                    break;
                }

            // Same recount, restricted to SHOOES items.
            case ELadiesCensusIndx.ECENSUSINDX_CLOTHDEPOT_OWNSHOOES:           //【服装库】拥有XX鞋子
                {
                    AttireTle tle = Singleton<AttireTleHelper>.InStance().FindAttireTle(param);
                    if (tle.nPart == (int)AttireTle.EAvtPart.SHOOES)
                    {
                        AttireInst[] attires = Singleton<AttrireDepotHelper>.InStance().FindAttireTypeDepot((AttireTle.EAvtPart)tle.nPart);

                        if (attires != null)
                        {
                            int cnt = 0;

                            for (int i = 0; i < attires.Length; i++)
                            {
                                if (attires[i].nActiveFlag == 0) continue;

                                cnt++;
                            }

                            nProgress = cnt;
                        }
                    }

                    break;
                }

            case ELadiesCensusIndx.ECENSUSINDX_CLOTHDEPOT_OWNACCESS:           //【服装库】拥有XX配饰
                {
                    AttireTle tle = Singleton<AttireTleHelper>.InStance().FindAttireTle(param);
                    // Accessories span eight slots, and active items in all of them are counted
                    // together.
                    if (tle.nPart == (int)AttireTle.EAvtPart.HEADDRESS
                     || tle.nPart == (int)AttireTle.EAvtPart.EARRINGS
                     || tle.nPart == (int)AttireTle.EAvtPart.NECKLACE
                     || tle.nPart == (int)AttireTle.EAvtPart.BRACELET
                     || tle.nPart == (int)AttireTle.EAvtPart.WAISTDEC
                     || tle.nPart == (int)AttireTle.EAvtPart.ANKLET
                     || tle.nPart == (int)AttireTle.EAvtPart.SPECIAL
                     || tle.nPart == (int)AttireTle.EAvtPart.BAG)
                    {
                        // This list must name the same eight parts as the condition above. A part
                        // in the condition but not the list would trigger a recount that ignores
                        // it. A part in the list but not the condition would be counted without
                        // ever triggering a recount.
                        AttireTle.EAvtPart[] parts =
                        {
                            AttireTle.EAvtPart.HEADDRESS, AttireTle.EAvtPart.EARRINGS,
                            AttireTle.EAvtPart.NECKLACE, AttireTle.EAvtPart.BRACELET,
                            AttireTle.EAvtPart.WAISTDEC, AttireTle.EAvtPart.ANKLET,
                            AttireTle.EAvtPart.SPECIAL, AttireTle.EAvtPart.BAG
                        };

                        int cnt = 0;

                        for (int p = 0; p < parts.Length; p++)
                        {
                            AttireInst[] attires = Singleton<AttrireDepotHelper>.InStance().FindAttireTypeDepot(parts[p]);

                            // A missing depot skips only that part. Unlike the single-part
                            // branches, progress is still assigned afterwards, so if every part
                            // returns null it becomes 0. Example: 2 active headdresses and 1
                            // active bag give 3.
                            if (attires == null) continue;

                            for (int i = 0; i < attires.Length; i++)
                            {
                                if (attires[i].nActiveFlag == 0) continue;

                                cnt++;
                            }
                        }

                        nProgress = cnt;
                    }

                    break;
                }





            // Pure event counters: each call adds one, whatever param and val are.
            case ELadiesCensusIndx.ECENSUSINDX_MAPMISSION_FINISHNUM:           //地图(2,3,4,5段)任务完成数
            case ELadiesCensusIndx.ECENSUSINDX_CLOTHMAKE_MAKETIMES:            //【服装作坊】制作次数
            case ELadiesCensusIndx.ECENSUSINDX_BEAUTYCONTEST_JOIN:             //【上海滩】选秀参与
            case ELadiesCensusIndx.ECENSUSINDX_BEAUTYCONTEST_RATER:            //【上海滩】评价参与
            case ELadiesCensusIndx.ECENSUSINDX_FLASHING_TIMES:                 //【炫舞场】闪光次数
            case ELadiesCensusIndx.ECENSUSINDX_BEAUTYCOMPETITION_JOIN:         //【上海滩】主角次数
            case ELadiesCensusIndx.ECENSUSINDX_DAILYEXCHANGE_TIMES:            //【百货大楼】日常兑奖次数
            case ELadiesCensusIndx.ECENSUSINDX_BSTREET_EXPLORTIME:             //【堡垒街】探索次数
            case ELadiesCensusIndx.ECENSUSINDX_MISSIONDAILYSALE_FINISHNUM:     //【梦想城】完成日常销售任务次数
            case ELadiesCensusIndx.ECENSUSINDX_MISSIONORDER_FINISHNUM:         //【梦想城】完成订单任务次数
            case ELadiesCensusIndx.ECENSUSINDX_SHARE_TIMES:			           //分享次数
            case ELadiesCensusIndx.ECENSUSINDX_MAGICROOM_MIHITS:			   //【炫舞场】魔法房红白黄命中
            case ELadiesCensusIndx.ECENSUSINDX_MAGICROOM_MEHITS:			   //【炫舞场】魔法房白黄命中
            case ELadiesCensusIndx.ECENSUSINDX_MAGICROOM_HAHITS:			   //【炫舞场】魔法房黄命中
                {
                    // Example: target 5 and progress 4 becomes 5. The next call then returns at
                    // the top of the method.
                    nProgress++;
                    break;
                }
            case ELadiesCensusIndx.ECENSUSINDX_SHOPSALE_TOTALGOLD:             //【商场】消费XX金币
                {
                    // param is the amount spent. Example: progress 300 plus param 250 with target
                    // 500 gives 550, which the clamp below lowers to 500.
                    nProgress += param;
                    break;
                }
            case ELadiesCensusIndx.ECENSUSINDX_SUITHORNOR_OWNNUM:              //【奢侈品】拥有有户内套装
                {
                    // Only suits for which IsSuitOk(param) is true count. Otherwise the method
                    // returns with progress unchanged.
                    if (!Singleton<SuitHornorHelper>.InStance().IsSuitOk(param))
                    {
                        return;
                    }
            
                    nProgress++;
                    break;
                }
            case ELadiesCensusIndx.ECENSUSINDX_MATERIAL_OWNGOLDMATERIAL:       //【仓库】拥有黄金质量套数
                {
                    // param is a material template id and val is the quantity. Only level 6
                    // materials add val, so 3 level-6 items add 3 and any other level adds
                    // nothing.
                    MaterialTle tle = Singleton<MaterialTleHelper>.InStance().FindMaterialTle(param);

                    if (tle.nLev == 6)  // 黄金级别素材
                    {
                        nProgress += val;
                    }
               
                    break;
                }
            case ELadiesCensusIndx.ECENSUSINDX_CHALLEAGE_WIN:                  //【名媛挑战赛】挑战胜利
            case ELadiesCensusIndx.ECENSUSINDX_CHALLEAGE_LOSE:                 //【名媛挑战赛】挑战失败
                {
                    // Both challenge outcomes share this handler. param 0 counts only for
                    // achievements whose raw type is 12, and any other param counts only for type
                    // 11. The same event can therefore be passed to both kinds and each keeps just
                    // its own outcome.
                    if (param == 0)
                    {
                        if (nAchieveExpType == 12)
                        {
                            nProgress++;
                        }
                    }
                    else
                    {
                        if (nAchieveExpType == 11)
                        {
                            nProgress++;
                        }

                    }
                    break;

                }

            // Takes no action, so OnAction never changes progress for this type.
            case ELadiesCensusIndx.ECENSUSINDX_FRIENDS_NUM:                    //【VIP沙龙】拥有XX名好友：好友数量（新）
                {
                    break;
                }
            case ELadiesCensusIndx.ECENSUSINDX_HEARTARENA_THREEHITS:           //【华尔道夫】3个命中
            case ELadiesCensusIndx.ECENSUSINDX_HEARTARENA_FOURHITS:            //【华尔道夫】4个命中
            case ELadiesCensusIndx.ECENSUSINDX_HEARTARENA_FIVEHITS:            //【华尔道夫】5个命中
            case ELadiesCensusIndx.ECENSUSINDX_HEARTARENA_SIXHITS:             //【华尔道夫】6个命中
            case ELadiesCensusIndx.ECENSUSINDX_HEARTARENA_SEVENHITS:           //【华尔道夫】7个命中
            case ELadiesCensusIndx.ECENSUSINDX_HEARTARENA_EIGHTHITS:           //【华尔道夫】8个命中
            case ELadiesCensusIndx.ECENSUSINDX_HEARTARENA_NINEHITS:            //【华尔道夫】9个命中
            case ELadiesCensusIndx.ECENSUSINDX_HEARTARENA_TENHITS:             //【华尔道夫】10个命中
                {
                    // param is the hit count. Each hit value is matched to one raw type from 19 to
                    // 26. Example: HITS_5 adds one for a type-21 achievement and nothing for type
                    // 20. Hit values not listed change nothing.
                    switch ((EHeartArenaHits)param)
                    {
                        case EHeartArenaHits.EHEARTARENA_HITS_3:
                            {
                                if (nAchieveExpType == 19)
                                {
                                    nProgress++;
                                }

                                break;
                            }
                        case EHeartArenaHits.EHEARTARENA_HITS_4:
                            {
                                if (nAchieveExpType == 20)
                                {
                                    nProgress++;
                                }

                                break;
                            }
                        case EHeartArenaHits.EHEARTARENA_HITS_5:
                            {
                                if (nAchieveExpType == 21)
                                {
                                    nProgress++;
                                }

                                break;
                            }
                        case EHeartArenaHits.EHEARTARENA_HITS_6:
                            {
                                if (nAchieveExpType == 22)
                                {
                                    nProgress++;
                                }

                                break;
                            }
                        case EHeartArenaHits.EHEARTARENA_HITS_7:
                            {
                                if (nAchieveExpType == 23)
                                {
                                    nProgress++;
                                }

                                break;
                            }
                        case EHeartArenaHits.EHEARTARENA_HITS_8:
                            {
                                if (nAchieveExpType == 24)
                                {
                                    nProgress++;
                                }

                                break;
                            }
                        case EHeartArenaHits.EHEARTARENA_HITS_9:
                            {
                                if (nAchieveExpType == 25)
                                {
                                    nProgress++;
                                }

                                break;
                            }
                        case EHeartArenaHits.EHEARTARENA_HITS_10:
                            {
                                if (nAchieveExpType == 26)
                                {
                                    nProgress++;
                                }

                                break;
                            }
                    }
                    break;
                }

            case ELadiesCensusIndx.ECENSUSINDX_SHOPSALE_HAIRSALE:              //【商场】出售XX发型
            case ELadiesCensusIndx.ECENSUSINDX_SHOPSALE_DRESSSALE:             //【商场】出售XX连衣裙
            case ELadiesCensusIndx.ECENSUSINDX_SHOPSALE_OVERCOATSALE:          //【商场】出售XX外套
            case ELadiesCensusIndx.ECENSUSINDX_SHOPSALE_CLOTHSALE:             //【商场】出售XX上衣
            case ELadiesCensusIndx.ECENSUSINDX_SHOPSALE_PANTSSALE:             //【商场】出售XX裤子
            case ELadiesCensusIndx.ECENSUSINDX_SHOPSALE_SOCKSSALE:             //【商场】出售XX袜子
            case ELadiesCensusIndx.ECENSUSINDX_SHOPSALE_SHOOESSALE:            //【商场】出售XX鞋子
            case ELadiesCensusIndx.ECENSUSINDX_SHOPSALE_ACCESSSALE:            //【商场】出售XX配饰
                {
                    // param is the attire template id of the sold item, and its part selects the
                    // raw type from 28 to 35 that gets credit. All eight accessory parts map to
                    // 35, so a bracelet sale counts only for type 35. Parts not listed change
                    // nothing.
                    AttireTle tle = Singleton<AttireTleHelper>.InStance().FindAttireTle(param);
                    switch ((AttireTle.EAvtPart)tle.nPart)
                    {
                        case AttireTle.EAvtPart.HAIRFRONT:
                            {
                                if (nAchieveExpType == 28)
                                {
                                    nProgress++;
                                }

                                break;
                            }
                        case AttireTle.EAvtPart.CLOTH:
                            {
                                if (nAchieveExpType == 31)
                                {
                                    nProgress++;
                                }

                                break;
                            }
                        case AttireTle.EAvtPart.PANTS:
                            {
                                if (nAchieveExpType == 32)
                                {
                                    nProgress++;
                                }

                                break;
                            }
                        case AttireTle.EAvtPart.OVERCOAT:
                            {
                                if (nAchieveExpType == 30)
                                {
                                    nProgress++;
                                }

                                break;
                            }
                        case AttireTle.EAvtPart.SOCKS:
                            {
                                if (nAchieveExpType == 33)
                                {
                                    nProgress++;
                                }

                                break;
                            }
                        case AttireTle.EAvtPart.SHOOES:
                            {
                                if (nAchieveExpType == 34)
                                {
                                    nProgress++;
                                }

                                break;
                            }
                        case AttireTle.EAvtPart.DRESS:
                            {
                                if (nAchieveExpType == 29)
                                {
                                    nProgress++;
                                }

                                break;
                            }
                        case AttireTle.EAvtPart.HEADDRESS:
                        case AttireTle.EAvtPart.EARRINGS:
                        case AttireTle.EAvtPart.NECKLACE:
                        case AttireTle.EAvtPart.BRACELET:
                        case AttireTle.EAvtPart.WAISTDEC:
                        case AttireTle.EAvtPart.ANKLET:
                        case AttireTle.EAvtPart.SPECIAL:
                        case AttireTle.EAvtPart.BAG:
                            {
                                if (nAchieveExpType == 35)
                                {
                                    nProgress++;
                                }

                                break;
                            }
                    }

                    break;
                }

            default:
                {
                    // An unknown type leaves progress unchanged apart from the clamp below.
                    UnityEngine.Debug.Log("未定义的成就期望数据类型:" + nAchieveExpType);
                    break;
                }
        }

        // Keeps progress within the target even when a recount or an amount overshoots. Example: a
        // recount of 12 active items with target 10 stores 10.
        if (nProgress > nAchieveExpParam)
            nProgress = nAchieveExpParam;


    }

}
