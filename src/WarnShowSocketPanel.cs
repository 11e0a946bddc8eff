/*
 * Shows a persistent debug overlay of socket traffic. Update shows the connection state each
 * frame. Heartbeat send intervals and replies slower than 500 appear in fixed text slots, and a
 * list of per-code round trips can be toggled. setAddSandID records send times and
 * setAddReturnSocket records reply times, both keyed by getCodeID. getCodeID folds a request id
 * and its reply id into one key, so a send and its answer share an entry. Code 622 is handled
 * separately: its entries measure the gap between heartbeats instead of a round trip.
 */
using LuaFramework;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WarnShowSocketPanel : MonoBehaviour
{
    /// <summary>
    /// Set by Awake and by the Instance getter; whichever ran last is the copy callers get.
    /// </summary>
    public static WarnShowSocketPanel m_instance;

    /// <summary>
    /// Slot 0 shows the connection state, slot 1 the heartbeat interval and slot 2 the latest slow
    /// reply; each write first checks that its slot exists.
    /// </summary>
    public List<Text> showTextList;

    /// <summary>
    /// Maps a folded code to the time of its latest send, in the units of DateTimeUtil.GetNowLong,
    /// which the labels show as milliseconds.
    /// </summary>
    private Dictionary<int, long> sand_dic;

    /// <summary>
    /// Maps a folded code to the time of its latest reply. For 622 it is seeded with the first send
    /// time.
    /// </summary>
    private Dictionary<int, long> res_dic;

    /// <summary>
    /// First looks for an existing showSocketMsgPanel object by name. If none exists, it
    /// instantiates the prefab from the hint bundle under the scene's Canvas. It then takes the
    /// panel component from whichever object it found.
    /// </summary>
    public static WarnShowSocketPanel Instance
    {
        get
        {
            if (m_instance == null)
            {

                GameObject prefabObj = GameObject.Find("showSocketMsgPanel");
                if (prefabObj == null)
                {
                    prefabObj = (GameObject)GameObject.Instantiate(AppFacade.Instance.GetManager<ResourceManager>("ResourceManager").LoadAsset<GameObject>("hint", "showSocketMsgPanel"));
                    GameObject cav = GameObject.Find("Canvas");
                    prefabObj.transform.SetParent(cav.transform);
                    prefabObj.transform.localPosition = Vector3.zero;
                    prefabObj.transform.localScale = Vector3.one;
                    // Zero offsets stretch the panel to fill its anchors inside the Canvas.
                    prefabObj.GetComponent<RectTransform>().offsetMax = new Vector2(0f, 0f);
                    prefabObj.GetComponent<RectTransform>().offsetMin = new Vector2(0f, 0f);
                }

                m_instance = (WarnShowSocketPanel)(prefabObj.GetComponent(typeof(WarnShowSocketPanel)));
            }

            return m_instance;
        }
    }

    void Awake()
    {
        m_instance = this;

        network_m = LuaHelper.GetNetManager();

        sand_dic = new Dictionary<int, long>();
        res_dic = new Dictionary<int, long>();

        items_list = new List<GameObject>();

        // Keeps the panel's GameObject across scene loads, so its timing dictionaries survive
        // scene changes.
        DontDestroyOnLoad(m_instance);
    }

    void Start()
    {

    }

    void Update()
    {
        if (showTextList != null && showTextList.Count > 0)
        {
            // Exactly one client counts as connected; any other count, including zero, shows
            // disconnected.
            if (network_m.getClientCount() == 1)
            {
                showTextList[0].text = "socket 链接中";
            }
            else
            {
                showTextList[0].text = "socket 已断开";
            }
        }
    }

    // 显示 心跳请求的 时间
    public void showHeartbeatNumber(long _num)
    {
        if (showTextList != null && showTextList.Count > 1)
        {
            showTextList[1].text = "心跳请求 " + _num + " 毫秒";
        }
    }

    // 显示大于 500毫秒的暴露出来
    public void showdelayedNumber(int _id, long _num)
    {
        // Replies of 500 or less change nothing, so slot 2 keeps the last slow reply until a newer
        // one arrives.
        if (showTextList != null && showTextList.Count > 2 && _num > 500)
        {
            showTextList[2].text = "code =" + _id + "用时 " + _num + " 豪秒";
        }
    }

    /// <summary>
    /// Example: code 577 sent at 1000 and reply 578 received at 1700 both fold to 577. res_dic[577]
    /// becomes 1700, and the gap of 700 is above 500, so it is shown in slot 2.
    /// </summary>
    public void setAddReturnSocket(int _id)
    {
        long _nowTime = DateTimeUtil.GetNowLong();// 现在时间

        res_dic[getCodeID(_id)] = _nowTime;
        // A reply with no recorded send only stores its time; nothing is shown.
        if (sand_dic.ContainsKey(getCodeID(_id)))
        {
            if (622 == getCodeID(_id))
            {
                // A heartbeat reply overwrites the heartbeat send slot with the reply time instead
                // of measuring a round trip.
                sand_dic[getCodeID(_id)] = _nowTime;
            }
            else
            {
                long _sandTime = sand_dic[getCodeID(_id)];//发送时间
                showdelayedNumber(getCodeID(_id), _nowTime - _sandTime);
            }
        }
    }

    /// <summary>
    /// Overwrites the send time each time, so a code sent twice before its reply is measured from
    /// the later send.
    /// </summary>
    public void setAddSandID(int _id)
    {
        long _nowTime = DateTimeUtil.GetNowLong();// 现在时间

        sand_dic[getCodeID(_id)] = _nowTime;
        if (622 == getCodeID(_id))
        {
            // The first heartbeat send seeds the reply slot with its own time. The next send then
            // shows the time since this one, and later sends show the time since the latest
            // heartbeat reply.
            if (!res_dic.ContainsKey(getCodeID(_id)))
            {
                res_dic[getCodeID(_id)] = _nowTime;
            }
            else
            {
                long _resTime = res_dic[getCodeID(_id)];//返回时间
                // Example: last heartbeat reply at 5000 and next send at 8000 shows 3000 in slot
                // 1.
                showHeartbeatNumber(_nowTime - _resTime);
            }
        }
    }

    /// <summary>
    /// Pool of row objects in the list; rows are reused by index before new ones are instantiated.
    /// </summary>
    private List<GameObject> items_list;

    public GameObject scroll_go;

    public GameObject items_parent_go;

    private NetworkManager network_m;

    private bool is_showlist;

    private int showlistNumber;
    /// <summary>
    /// Each call flips visibility. Opening rebuilds rows from the dictionaries as they stand at
    /// that moment, and closing only hides the scroll view.
    /// </summary>
    public void setShowList()
    {
        is_showlist = !is_showlist;
        scroll_go.SetActive(is_showlist);

        if (is_showlist)
        {
            showlistNumber = 0;
            foreach (KeyValuePair<int, long> temp_kv in sand_dic)
            {
                int temp_key = temp_kv.Key;
                // Leaves out the heartbeat and any code that has no reply yet to its latest send.
                if (622 == temp_key || (!res_dic.ContainsKey(temp_key)) || res_dic[temp_key] < sand_dic[temp_key])
                {
                }
                else
                {
                    // Reuses an existing row when the pool has one at this index, otherwise
                    // creates one and adds it to the pool.
                    if (showlistNumber < items_list.Count)
                    {
                        // Example: send at 1000 and reply at 1250 for code 577 gives the row "577
                        // 使用了 250毫秒".
                        items_list[showlistNumber].GetComponent<Text>().text = "" + temp_key + " 使用了 " + (res_dic[temp_key] - sand_dic[temp_key]) + "毫秒";
                    }
                    else
                    {
                        // New rows come from the socketItemMsg prefab in the hint bundle and are
                        // stretched inside items_parent_go.
                        GameObject prefabObj = (GameObject)GameObject.Instantiate(AppFacade.Instance.GetManager<ResourceManager>("ResourceManager").LoadAsset<GameObject>("hint", "socketItemMsg"));
                        prefabObj.transform.SetParent(items_parent_go.transform);
                        prefabObj.transform.localPosition = Vector3.zero;
                        prefabObj.transform.localScale = Vector3.one;
                        prefabObj.GetComponent<RectTransform>().offsetMax = new Vector2(0f, 0f);
                        prefabObj.GetComponent<RectTransform>().offsetMin = new Vector2(0f, 0f);
                        prefabObj.GetComponent<Text>().text = "" + temp_key + " 使用了 " + (res_dic[temp_key] - sand_dic[temp_key]) + "毫秒";
                        items_list.Add(prefabObj);
                    }

                    // Counts only shown rows, so skipped codes do not leave gaps in the pool.
                    showlistNumber++;
                }
            }
        }

    }
    // 获取主协议 之前固定规则 异常  579-580  582-583，现以加上线上服务器主要 应该是 加定时器的原因，bug先处理吧 
    public int getCodeID(int _id)
    {
        // Folds ids in the listed groups to one key so a send and its reply share dictionary
        // entries; an unlisted id is its own key. Most groups are adjacent pairs folded to the
        // lower id, for example 578 to 577 or 1390 to 1389.
        switch (_id)
        {
            case 577:
            case 578:
                return 577;
            // This group of three folds to its middle id: 579, 580 and 581 all give 580, so 579
            // does not map to itself.
            case 579:
            case 580:
            case 581:
                return 580;
            case 582:
            case 583:
                return 582;
            case 608:
            case 609:
                return 608;
            case 620:
            case 621:
                return 620;
            // 633 is not adjacent to 622 but still folds into the heartbeat key 622, so it takes
            // the heartbeat handling.
            case 622:
            case 633:
                return 622;
            case 623:
            case 624:
                return 623;
            case 625:
            case 626:
                return 625;
            case 627:
            case 628:
                return 627;
            case 629:
            case 630:
                return 629;
            case 631:
            case 632:
                return 631;
            case 514:
            case 515:
                return 514;
            case 516:
            case 517:
                return 516;
            case 520:
            case 521:
                return 520;
            case 682:
            case 683:
                return 682;
            case 684:
            case 685:
                return 684;
            case 686:
            case 687:
                return 686;
            case 688:
            case 689:
                return 688;
            case 690:
            case 691:
                return 690;
            case 692:
            case 693:
                return 692;
            case 694:
            case 695:
                return 694;
            case 696:
            case 697:
                return 696;
            case 698:
            case 699:
                return 698;
            case 700:
            case 701:
                return 700;
            // Three ids, 702 to 704, all fold to 702.
            case 702:
            case 703:
            case 704:
                return 702;
            case 705:
            case 706:
                return 705;
            case 707:
            case 708:
                return 707;
            case 710:
            case 711:
                return 710;
            case 712:
            case 713:
                return 712;
            // 718 and 720 share a key while 719 is not listed and stays its own key.
            case 718:
            case 720:
                return 718;
            case 721:
            case 722:
                return 721;
            case 810:
            case 811:
                return 810;
            case 874:
            case 875:
                return 874;
            case 877:
            case 878:
                return 877;
            case 879:
            case 880:
                return 879;
            case 882:
            case 883:
                return 882;
            case 885:
            case 886:
                return 885;
            // 888, 889 and 890 all fold to 888.
            case 888:
            case 889:
            case 890:
                return 888;
            case 1003:
            case 1004:
                return 1003;
            // Case order does not matter to a switch; 1389 coming before 1322 changes no result.
            case 1258:
            case 1259:
                return 1258;
            case 1260:
            case 1261:
                return 1260;
            case 1389:
            case 1390:
                return 1389;
            case 1322:
            case 1323:
                return 1322;
            case 1324:
            case 1325:
                return 1324;
            case 1328:
            case 1329:
                return 1328;
            case 1130:
            case 1131:
                return 1130;
            case 1132:
            case 1133:
                return 1132;
            case 1134:
            case 1135:
                return 1134;
            case 1136:
            case 1137:
                return 1136;
            case 1138:
            case 1139:
                return 1138;
            case 1140:
            case 1141:
                return 1140;
            case 1142:
            case 1143:
                return 1142;
            case 1144:
            case 1145:
                return 1144;
            case 1146:
            case 1147:
                return 1146;
            case 1148:
            case 1149:
                return 1148;
            case 1156:
            case 1157:
                return 1156;
            case 1158:
            case 1159:
                return 1158;
            case 1160:
            case 1161:
                return 1160;
            case 1193:
            case 1194:
                return 1193;
            case 1195:
            case 1196:
                return 1195;
            case 1197:
            case 1198:
                return 1197;
            case 1199:
            case 1200:
                return 1199;
            case 1201:
            case 1202:
                return 1201;
            case 1205:
            case 1206:
                return 1205;
            case 1442:
            case 1443:
                return 1442;
            case 1461:
            case 1462:
                return 1461;
            case 1463:
            case 1464:
                return 1463;
            case 1466:
            case 1467:
                return 1466;
            case 1468:
            case 1469:
                return 1468;
            case 1470:
            case 1471:
                return 1470;
            case 1472:
            case 1473:
                return 1472;
            case 1474:
            case 1475:
                return 1474;
            case 1476:
            case 1477:
                return 1476;
            case 1478:
            case 1479:
                return 1478;
            case 1480:
            case 1481:
                return 1480;
            case 1482:
            case 1483:
                return 1482;
            case 1484:
            case 1485:
                return 1484;
            case 1486:
            case 1487:
                return 1486;
            case 1488:
            case 1489:
                return 1488;
            case 1491:
            case 1492:
                return 1491;
            case 1493:
            case 1494:
                return 1493;
            case 1495:
            case 1496:
                return 1495;
            case 1497:
            case 1498:
                return 1497;
            case 1499:
            case 1500:
                return 1499;
            case 1501:
            case 1502:
                return 1501;
            case 1653:
            case 1654:
                return 1653;
            case 1655:
            case 1656:
                return 1655;
            case 1657:
            case 1658:
                return 1657;
            case 1659:
            case 1660:
                return 1659;
            case 1589:
            case 1590:
                return 1589;
            case 1592:
            case 1593:
                return 1592;
            case 1781:
            case 1782:
                return 1781;
            case 1783:
            case 1784:
                return 1783;
            case 1718:
            case 1719:
                return 1718;
            case 1845:
            case 1846:
                return 1845;
            case 2000:
            case 2001:
                return 2000;
            case 2100:
            case 2101:
                return 2100;
            case 2114:
            case 2115:
                return 2114;
            // Any id outside the groups above is returned unchanged.
            default:
                return _id;
        }
    }
}
