/*
 * Configures the session when this component starts and builds a shared table of dialogue lines.
 * Start first picks a language name and a server address from the 内网 and 中文 flags and passes them
 * to Localization.language and MySocket.ServerAdress. It then copies three inspector flags into
 * static fields. Last, it fills the static Talk dictionary with 198 keyed lines, in Chinese when
 * 中文 is set and in English otherwise, but only while the dictionary is still empty. So the
 * language name, address and static flags are rewritten on every Start, while the text table keeps
 * whatever the first Start put into it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// As a MonoBehaviour, its only entry point here is Start. Unity calls Start once per enabled
/// instance, before that instance's first frame update, so a disabled component changes nothing
/// until it is enabled. The class keeps no per-frame state, and several instances may exist, but
/// they all write the same static members.
/// </summary>
public class Talking : MonoBehaviour {

    /// <summary>
    /// Read twice in Start. When 内网 is false it picks the Chinese address branch, and on its own it
    /// decides which text block fills Talk. As a public field it is set in the Unity inspector and
    /// defaults to false, so an untouched component gets English text.
    /// </summary>
    public bool 中文;
    /// <summary>
    /// Checked before 中文, so when it is true the address comes from IP and the language name is
    /// always "中文", whatever 中文 holds. It has no effect on which text block fills the table.
    /// </summary>
    public bool 内网;
    /// <summary>
    /// Read only in Start, where its value is copied into Store. Changing it later in the inspector
    /// does not reach Store until another Start runs.
    /// </summary>
    public bool 商城;
    /// <summary>
    /// Static copy of 商城, readable through the class name without a reference to the component. It
    /// is false until some Talking instance has run Start, and each later Start overwrites it, so
    /// with several instances the last one to start decides the value.
    /// </summary>
    public static bool Store;
    public bool 修饰建筑;
    /// <summary>
    /// Static copy of 修饰建筑, with the same timing as Store: false before the first Start, then
    /// overwritten by every Start.
    /// </summary>
    public static bool xBuild;
    public bool 移动支付;
    /// <summary>
    /// Static copy of 移动支付, set alongside Store and xBuild in the same step of Start and following
    /// the same last-writer rule.
    /// </summary>
    public static bool MM;
    /// <summary>
    /// Used only in the 内网 branch. Unity serializes public fields, so this initializer is just the
    /// default for a newly added component, and the value saved with the scene or prefab replaces
    /// it. Start passes it to MySocket unchanged, with no format check.
    /// </summary>
    public string IP = "10.16.16.225";
    /// <summary>
    /// Maps a key to one line of dialogue. Being static, it is shared by every instance and stays
    /// filled across scene loads. Each key is S, a number, an underscore, a second number and one
    /// final letter from H, W or M; for example "S13_2H" splits into 13, 2 and H. The second number
    /// counts separately for each letter, so one group can hold both S11_1W and S11_2H.
    /// </summary>
    public static Dictionary<string, string> Talk = new Dictionary<string, string>();

	// Use this for initialization
	void Start () {
        // Runs in three steps whose order matters: choose language and address, copy the flags,
        // then fill the table. Exactly one of the three branches here runs, and 内网 is tested
        // first, so 中文 only matters for the address when 内网 is false.
        if (内网) {
            // This branch and the 中文 branch set the identical language string and differ only in
            // the address they pass on.
            Localization.language = "中文";
            // Takes the inspector value of IP rather than a fixed host, so the address can differ
            // per scene or prefab without a code change.
            MySocket.ServerAdress = IP;
        }
        else if (中文) {
            // Reached only when 内网 is false and 中文 is true; the fixed address here ignores IP.
            Localization.language = "中文";
            MySocket.ServerAdress = "cn.gameserver.example";
        }
        else {
            // Reached when both 内网 and 中文 are false, which is also the case for a freshly added
            // component, since both flags start false.
            Localization.language = "English";
            MySocket.ServerAdress = "en.gameserver.example";
        }
        // These copies come before the Talk check, so they are refreshed on every Start even when
        // the table is already filled and the block below is skipped.
        Store = 商城;
        xBuild = 修饰建筑;
        MM = 移动支付;

        // Keeps the table from being filled twice, since Add would throw on the first key already
        // present. Only the first Start in the process does the filling; after it Count is 198, so
        // every later Start, from another instance or a reloaded scene, skips this block. The
        // table therefore keeps the language it was first built in. If an Add call throws partway,
        // Count is already above zero and no later Start completes the table.
        if (Talk.Count < 1) {
            // The text language depends on 中文 alone. With 内网 true and 中文 false, Localization gets
            // "中文" while the table is filled from the English block.
            if (中文) {

                // Each group of Add calls shares the number after S, and groups, separated by
                // blank lines, run from S1 to S60. Adding a key that is already present throws
                // ArgumentException and stops Start at that call, so a new key must not reuse an
                // existing one. A new key also has to go into the English block if it should exist
                // in both languages.
                Talk.Add("S1_1H", "我已进入目标城市");
                Talk.Add("S1_1W", "速战速决，确保人身安全");
                Talk.Add("S1_2H", "1号地区安全，看来这地方适合作为新的据点。");
                Talk.Add("S1_2W", "不能再深入了，快回来");
                Talk.Add("S1_3H", "收到，把这里的丧尸处理掉就返回");

                // The order of calls inside a group does not affect lookups, because a Dictionary
                // finds entries by key; here S2_1W is added before S2_1H.
                Talk.Add("S2_1W", "喂......停下来");
                Talk.Add("S2_1H", "小点声，周围都是丧尸");
                Talk.Add("S2_2H", "好失望，还以为有其他生还者");
                Talk.Add("S2_2W", "看，它好像在远处停下来了");
                Talk.Add("S2_3H", "我们向直升机降落的方向前进");

                Talk.Add("S3_1H", "天已经黑了，你先休息一下我来守夜");
                Talk.Add("S3_1W", "好，明天换我");
                Talk.Add("S3_2W", "好像听见枪声了，出什么事了吗？");
                Talk.Add("S3_2H", "没事，就几个小角色，几下就解决了");

                Talk.Add("S4_1H", "好好检查一下，尽量多找点弹药");
                Talk.Add("S4_1W", "我可比你细心多了！");

                // S5 is the first group with an M entry; S1 to S4 use only H and W, and later
                // groups mix the three letters in varying combinations.
                Talk.Add("S5_1H", "兄弟，我们来了");
                Talk.Add("S5_1M", "太好了！我还以为我必死无疑了");
                Talk.Add("S5_2H", "就你一个人吗？");
                Talk.Add("S5_2M", "我和我的朋友走散了！");

                Talk.Add("S6_1W", "地下室似乎有人的声音，你去看看！");
                Talk.Add("S6_1M", "你们小心点，我去看看！");

                Talk.Add("S7_1H", "丧尸似乎越来越少了，神经终于不用高度紧绷了！");
                Talk.Add("S7_1W", "在末日中生存是一件很艰难的事情");
                Talk.Add("S7_2W", "这些丧尸真是不消停，还让不让人睡觉！");
                Talk.Add("S7_2H", "好好休息，明天还有战斗！");

                Talk.Add("S8_1W", "老大！我们现在怎么办！");
                Talk.Add("S8_1M", "我们想办法从车站那突围！");
                Talk.Add("S8_1H", "我们得快点，不能被丧尸包围了！");
                Talk.Add("S8_2M", "对！火速前进！");

                Talk.Add("S9_1H", "快！有大批丧尸在靠近，我们必须得阻击他们！");
                Talk.Add("S9_1M", "收到！这些家伙真是活腻了，看我灭了他们！");

                // Not every group has every letter: S10 has W and M entries but no H. Looking up a
                // key that was never added, such as S10_1H, throws KeyNotFoundException through
                // the indexer, while TryGetValue returns false.
                Talk.Add("S10_1M", "丧尸要从我们这边突破了，老大现在忙不过来，我们去干掉他们！");
                Talk.Add("S10_1W", "好！");
                Talk.Add("S10_2W", "他们的攻势越来越弱，看来我们要成功了");
                Talk.Add("S10_2M", "还没结束呢，大意不得！");

                Talk.Add("S11_1W", "呼~终于脱险了！");
                Talk.Add("S11_1H", "以后得小心点！");
                Talk.Add("S11_2H", "你去那边看看，有没遗漏的丧尸，小心点！");
                // S11_1M follows S11_2H because the second number counts per letter: this group
                // holds 1W, 1H, 2H and 1M.
                Talk.Add("S11_1M", "放心吧，我最喜欢欺负落单的！");

                Talk.Add("S12_1H", "今晚就在这儿找个地方休息吧！明天继续赶路");
                Talk.Add("S12_1M", "好主意，我都好累了");
                Talk.Add("S12_1W", "把这些丧尸清了就安静了！");
                Talk.Add("S12_2M", "恩！再坚持一会!");

                Talk.Add("S13_1H", "我去拿通讯器，你们掩护！");
                Talk.Add("S13_1W", "好的，你小心点儿！");
                Talk.Add("S13_2H", "呼~终于拿到通讯器了！");
                Talk.Add("S13_1M", "老大威武！");

                Talk.Add("S14_1M", "他们快坚持不住了！");
                Talk.Add("S14_1H", "我们掩护他们，让他们先撤！");

                Talk.Add("S15_1W", "头儿！药品补给不足了，得去找找新的了！");
                Talk.Add("S15_1H", "好的，我陪你去！");
                Talk.Add("S15_2W", "看！那边有好多医疗包啊！");
                Talk.Add("S15_2H", "我们小心点杀过去！");

                Talk.Add("S16_1H", "消灭前面的丧尸，我们继续赶路！");
                Talk.Add("S16_1M", "好！我们一起！");
                Talk.Add("S16_1W", "我很讨厌这样的战斗，无休无止的！");
                Talk.Add("S16_2M", "为了生存下去，也是逼不得已的");

                Talk.Add("S17_1W", "我听见那边好像有人在呼救，要不要去看看？");
                Talk.Add("S17_1H", "走！不能放过任何有活人的地方，只是要千万小心");
                Talk.Add("S17_2W", "真扫兴！除了丧尸还是丧尸！");

                Talk.Add("S18_1W", "又是晚上，最讨厌晚上了，让人毛骨悚然");
                Talk.Add("S18_1H", "开枪得悠着点儿，可别惊动了丧尸群");
                Talk.Add("S18_2H", "嘿！我说小心点行不？这可不是闹着玩儿的");
                Talk.Add("S18_2W", "下次一定会注意的！");

                Talk.Add("S19_1H", "有很多丧尸向我们围过来了，我们得向车站撤离！");
                Talk.Add("S19_1W", "都怪我连累了大家！");
                Talk.Add("S19_1M", "不做死就不会死！");
                Talk.Add("S19_2H", "快！快撤到车站里面去！");
                Talk.Add("S19_2M", "恩！大家跟上！");

                Talk.Add("S20_1W", "老大！我们被丧尸包围了！");
                Talk.Add("S20_1H", "我们必须守住这里，打！狠狠的打！");

                Talk.Add("S21_1H", "从这里穿过会近一些，不过也有点危险！");
                Talk.Add("S21_1M", "我们必须争分夺秒！");
                Talk.Add("S21_1W", "看来不是一般的危险啊！");
                Talk.Add("S21_2H", "再坚持一下，我们很快就能通过了！");

                Talk.Add("S22_1H", "大家加把劲！飞机离我们不远了！");
                Talk.Add("S22_1M", "恩！胜利就在眼前！");
                Talk.Add("S22_1W", "这些丧尸怎么感觉杀不完啊！");
                Talk.Add("S22_2H", "快走，不要恋战！");

                Talk.Add("S23_1W", "我看到飞机了！我看到飞机了！");
                Talk.Add("S23_1H", "看你高兴的，小心！");
                Talk.Add("S23_2H", "希望别在发生什么意外了！");

                Talk.Add("S24_1H", "有人受伤太重，你们带着他先撤离，我来掩护！");
                Talk.Add("S24_1W", "我也和你一起并肩作战！");
                Talk.Add("S24_2H", "真是九死一生啊！我们即将逃出去了！");
                Talk.Add("S24_2W", "看来我们还是挺幸运的！");

                Talk.Add("S25_1W", "那……那……那是什么啊？好大的块头！");
                Talk.Add("S25_1M", "被它打中的话， 那可不是闹着玩儿的");
                Talk.Add("S25_1H", "小心！干掉这玩意儿我们就脱险了");
                Talk.Add("S25_2M", "终于……快要结束了！");

                Talk.Add("S26_1H", "感染越来越严重了，我们必须放弃掉这个地方，把感染者全部干掉！");
                Talk.Add("S26_1M", "真是一个艰难的决定");

                Talk.Add("S27_1W", "老大！快来！我们被丧尸包围了！");
                Talk.Add("S27_1M", "BOSS！你要是慢了半拍的话，就可以帮我们收尸了！");

                Talk.Add("S28_1W", "呼~终于脱险了，谢谢你了，老大！");
                Talk.Add("S28_1H", "没事！以后小心点！");
                Talk.Add("S28_2H", "你！以后少惹事，不要每次都要我来给你擦屁股");
                Talk.Add("S28_1M", "冤枉啊！是她……呃！好吧，我错了！");

                Talk.Add("S29_1H", "有人掉队了，我们去帮帮他！");
                Talk.Add("S29_1M", "我也来！");

                // S30 is the largest group, with six entries, and its H lines count up to S30_3H.
                Talk.Add("S30_1W", "天哪？那家伙不是已经被我们干掉了吗？怎么……");
                Talk.Add("S30_1H", "看来这样的东西不止一个呢？");
                Talk.Add("S30_1M", "这……该怎么办呢？");
                Talk.Add("S30_2H", "还能怎么办？干掉它呗，留着总是祸害！");
                Talk.Add("S30_2M", "糟糕！被它发现了");
                Talk.Add("S30_3H", "快开枪！快……火力全开！");

                Talk.Add("S31_1M", "不好了！有一伙持枪人类冲了进来，见人就杀！");
                Talk.Add("S31_1H", "看组织力量进行反击，可别让他们觉得我们是好欺负的！");

                Talk.Add("S32_1W", "他们好恶心，竟然将自己伪装成丧尸来进攻我们");
                Talk.Add("S32_1M", "他们本就是丧心病狂的人，这点对他们来说就是小儿科");
                Talk.Add("S32_1H", "不管怎么样，只要威胁到我们生存的，都是我们的敌人");
                Talk.Add("S32_2M", "对！我们必须保卫我们的家园！");

                Talk.Add("S33_1H", "快！有大批丧尸在靠近，我们必须得在短时间内阻击他们！");
                Talk.Add("S33_1M", "收到！让他们尝尝我们的厉害！");

                Talk.Add("S34_1M", "丧尸试图从车站突破，老大现在忙不过来，我们去干掉他们！");
                Talk.Add("S34_1W", "好！行动！！");
                Talk.Add("S34_2M", "他们的攻势越来越弱，看来我们的计划成功了");
                Talk.Add("S34_2W", "还没结束呢，大意不得！");

                Talk.Add("S35_1W", "头儿！你说我们趁着夜色捣毁他们的补给站怎么样？");
                Talk.Add("S35_1H", "好主意！马上行动！");
                Talk.Add("S35_2W", "哈哈！这下他们就准备喂丧尸吧");
                Talk.Add("S35_2H", "看来你还是挺聪明的嘛！");

                Talk.Add("S36_1W", "端掉他们的补给站让他们恼羞成怒了，现在已经倾巢而出！");
                Talk.Add("S36_1H", "没事！兵来将挡水来土掩，他们已经是穷途末路了！");

                Talk.Add("S37_1M", "你说他们会不会中计啊？");
                Talk.Add("S37_1W", "肯定会的！他们是没有智商的！");

                Talk.Add("S38_1H", "丧尸已经渗透到我们内部了，找出并干掉他们");
                Talk.Add("S38_1M", "是！");

                Talk.Add("S39_1M", "丧尸又在打车站的晃悠，坚持住，伙计们！");
                Talk.Add("S39_1W", "嗯嗯！没问题，我还能继续战斗！");
                Talk.Add("S39_2W", "看来他们要放弃这次进攻了！");
                Talk.Add("S39_2M", "真险啊，差点就被他们突破了");

                Talk.Add("S40_1H", "丧他们真的是贼心不死啊，这次竟然利用那怪物！！");
                Talk.Add("S40_1W", "这些人真没人性！");
                Talk.Add("S40_2H", "大家小心点，大块头要过来了！！");
                Talk.Add("S40_1M", "那就让它尝尝我们枪子儿的厉害！");

                Talk.Add("S41_1H", "我们要即使将对方的联络中心摧毁，不能让对方人数再上升了");
                Talk.Add("S41_1W", "好主意！老大果然非同凡响！！");

                Talk.Add("S42_1W", "这几次战斗下来，新增的丧尸越来越多，得去处理一下了");
                Talk.Add("S42_1M", "好！我们一起呗！");
                Talk.Add("S42_2W", "我很讨厌这样的战斗，无休无止的");
                Talk.Add("S42_2M", "为了生存下去，也是逼不得已的！");

                Talk.Add("S43_1H", "这感染人数越来越多，必须对感染源进行控制了！");
                Talk.Add("S43_1W", "何时才能有效的防止病毒的感染呢？");

                // S44 holds a single entry, S44_1M, and is the only group with one key.
                Talk.Add("S44_1M", "这次责任重大，我得把我们的弹药库给守好了");

                Talk.Add("S45_1H", "住所又有新的丧尸，那些匪类真的是处心积虑想要除掉我们啊");
                Talk.Add("S45_1M", "只要有我们在，他们就别想得逞！");

                Talk.Add("S46_1H", "我决定在对方阵营中安插一个眼线，你们谁去掩护他一下？");
                Talk.Add("S46_1W", "我去！");
                Talk.Add("S46_2W", "报告老大！任务即将完成！");
                Talk.Add("S46_2H", "干得不错！");

                Talk.Add("S47_1M", "他们又来了，真烦人，又打不进来，就不断骚扰！？");
                Talk.Add("S47_1H", "他们肯定有新的计划，先击退他们再说！");
                Talk.Add("S47_2H", "到这个时候，我们得小心翼翼，可不能功亏一篑啊");
                Talk.Add("S47_2M", "不可能的，邪恶始终无法战胜正义！！");

                Talk.Add("S48_1H", "你们在干什么？怎么还不归队？？");
                Talk.Add("S48_1W", "我们困住了一群丧尸，正在清理！");

                Talk.Add("S49_1W", "这里竟然会有丧尸？");
                Talk.Add("S49_1M", "看来我们的防御工事做得还不够完善啊，幸亏及时发现！");

                Talk.Add("S50_1W", "呀！又是大块头，怎么就没完没了了呢？？");
                Talk.Add("S50_1M", "好像是那些匪类引来的，先干掉这些丧尸吧！！");
                Talk.Add("S50_1H", "看来他们已经是黔驴技穷了");
                Talk.Add("S50_2W", "那我们是不是离胜利越来越近了呢？");

                Talk.Add("S51_1H", "CDC的血清库有可以抑制病毒感染的血清，我们现在前去寻找血清");
                Talk.Add("S51_1M", "该死的末日即将离去");

                Talk.Add("S52_1M", "如果从车站走的话，会近一些，不过也要危险一点");
                Talk.Add("S52_1H", "那就走近路，我们必须争分夺秒");
                Talk.Add("S52_1W", "看来不是一般的危险啊！");
                Talk.Add("S52_2M", "再试试看，兴许很快就能通过了呢？");

                Talk.Add("S53_1H", "太危险，这条路不能继续走了！等下！那边的地下室好像能到CDC");
                Talk.Add("S53_1W", "反正都到这儿了，那就走地下室呗！");
                Talk.Add("S53_1M", "这条路好像要轻松一些！");
                Talk.Add("S53_2W", "谁会像你一样蛮干啊！");

                // S54 carries the same four lines as S53 under different keys. Both are kept
                // because only keys must be unique, and editing one group leaves the other
                // unchanged.
                Talk.Add("S54_1H", "太危险，这条路不能继续走了！等下！那边的地下室好像能到CDC");
                Talk.Add("S54_1W", "反正都到这儿了，那就走地下室呗！");
                Talk.Add("S54_1M", "这条路好像要轻松一些！");
                Talk.Add("S54_2W", "谁会像你一样蛮干啊！");

                Talk.Add("S55_1H", "对方好像也知道血清的事情了，我们必须加快脚步赶在他们之前得到血清");
                Talk.Add("S55_1W", "反我会跟他们抗争到底的");

                Talk.Add("S56_1M", "BOSS！被他们捷足先登得到血清了，怎么办？");
                Talk.Add("S56_1H", "抢！不能让他们得逞！");

                Talk.Add("S57_1W", "老大！我拿到血清了！我拿到血清了！");
                Talk.Add("S57_1H", "快撤！不要恋战！");
                Talk.Add("S57_1M", "他们是要把我们逼上绝路啊！");
                Talk.Add("S57_2H", "放心！有我在，你死不了的！！");

                Talk.Add("S58_1M", "驻地那边派了一个小队来援助我们！！");
                Talk.Add("S58_1H", "好！原地待命，进入战斗状态，要坚持住啊！");
                Talk.Add("S58_1W", "他们太慢了，怎么还不来啊？");
                Talk.Add("S58_2M", "应该快到了！再坚持一下！");

                Talk.Add("S59_1W", "我看到驻地了！我看到驻地了！");
                Talk.Add("S59_1M", "看你高兴的，小心！");
                Talk.Add("S59_2W", "伙计们，辛苦你们了，这次任务即将结束！？");
                Talk.Add("S59_2M", "真的是九死一生哪！");

                Talk.Add("S60_1W", "我说！是不是还有什么没处理啊？");
                Talk.Add("S60_1M", "又是大块头？还有完没完啊！");
                Talk.Add("S60_1H", "伙小心！干掉这玩意儿我们就脱险了");
                // Last entry of the Chinese block, bringing the table to 198 entries.
                Talk.Add("S60_2M", "终于……快要结束了！");
            } else {
                // Runs whenever 中文 is false, including when 内网 is true. It adds the same 198 keys
                // in the same order as the Chinese block, so a key lookup returns a line in
                // whichever language the table was first built in.
                Talk.Add("S1_1H", "I have entered the target city.");
                Talk.Add("S1_1W", "Make it quick and stay safe.");
                Talk.Add("S1_2H", "Area 1 is safe. This place looks fit for a new station.");
                Talk.Add("S1_2W", "Don't go any deeper. Come back now.");
                // Only S1, S2 and S30 reach a third line, each under H; every other group stops at
                // 2.
                Talk.Add("S1_3H", "Got it. I will clear the zombies here and come back.");

                Talk.Add("S2_1W", "Hey! Stop please.");
                Talk.Add("S2_1H", "Hush, Zombies around.");
                Talk.Add("S2_2H", "So disappointed, I thought someone was picking us up.");
                Talk.Add("S2_2W", "Look, it seems to stop in the distance.");
                Talk.Add("S2_3H", "Let's go forward in the direction of the helicopter's landing point.");

                Talk.Add("S3_1H", "It was dark. Take a rest and I will keep a vigil at your side.");
                Talk.Add("S3_1W", "Ok, my turn tomorrow.");
                Talk.Add("S3_2W", "Sounding like a gunshot. What happened?");
                Talk.Add("S3_2H", "Nothing, just some small potato. A piece of cake for me.");

                Talk.Add("S4_1H", "Go check it out and find more ammunition.");
                Talk.Add("S4_1W", "I'm more careful than you!");

                Talk.Add("S5_1H", "Bro, we are coming.");
                Talk.Add("S5_1M", "Great! I thought I was dying.");
                Talk.Add("S5_2H", "Are you alone?");
                Talk.Add("S5_2M", "Ya, I got separated from my friends.");

                Talk.Add("S6_1W", "There seems to be a human voice at the basement. Check it please.");
                Talk.Add("S6_1M", "OK, be careful. I will check it out.");

                Talk.Add("S7_1H", "Zombies seem to be less and less. Finally I can relax and take a breather.");
                Talk.Add("S7_1W", "It is a tough thing to survive in the doomsday.");
                Talk.Add("S7_2W", "These zombies always bother us. We cannot even take a nap.");
                Talk.Add("S7_2H", "Have a good rest. Got fighting tomorrow.");

                Talk.Add("S8_1W", "Boss, what should we do now?");
                Talk.Add("S8_1M", "We need to find a way to break through from the station.");
                Talk.Add("S8_1H", "Hurry up, otherwise we will be ringed by zombies!");
                Talk.Add("S8_2M", "Ya! Be faster！");

                Talk.Add("S9_1H", "Faster! Zombies are coming. We have to baffle them.");
                Talk.Add("S9_1M", "Got it! Are they sick of living? Let me finish them! ");

                Talk.Add("S10_1M", "Zombies are breaking through here. Boss is too busy now. Let's go and kill them.");
                Talk.Add("S10_1W", "OK!");
                Talk.Add("S10_2W", "Their attack is on the decline. We are going to make it.");
                Talk.Add("S10_2M", "It is not over. We still need to be careful.");

                Talk.Add("S11_1W", "Huh, we are out of danger now!");
                Talk.Add("S11_1H", "Be careful in future!");
                Talk.Add("S11_2H", "Go there and check any zombie left. Watch out.");
                Talk.Add("S11_1M", "Don't worry. I like to bully the alone.");

                Talk.Add("S12_1H", "Let's find somewhere here for a rest tonight, and move on tomorrow.");
                Talk.Add("S12_1M", "Good idea. I am exhausted.");
                Talk.Add("S12_1W", "The world will calm down after clearing these zombies.");
                Talk.Add("S12_2M", "Ya! Hold on more.");

                Talk.Add("S13_1H", "I go and get the communicator. Cover me!");
                Talk.Add("S13_1W", "OK. Watch out!");
                Talk.Add("S13_2H", "Finally get the communicator!");
                Talk.Add("S13_1M", "Almighty Boss!");

                Talk.Add("S14_1M", "They cannot hold on any more!");
                Talk.Add("S14_1H", "We have to cover their retreat.");

                Talk.Add("S15_1W", "Boss, the medicine is not enough. We have to find more.");
                Talk.Add("S15_1H", "OK. I will go with you.");
                Talk.Add("S15_2W", "Look! A lot of medical kits over there!");
                Talk.Add("S15_2H", "Let's slowly move over.");

                Talk.Add("S16_1H", "Kill the zombies in front! Then we move on.");
                Talk.Add("S16_1M", "OK! Let's go!");
                Talk.Add("S16_1W", "I hate the endless battle like this.");
                Talk.Add("S16_2M", "It is for survival. We have no choice.");

                Talk.Add("S17_1W", "Girl, I heard someone is shouting for help over there. Shall we check it out?");
                Talk.Add("S17_1H", "OK. We shall not give up any survivor. But we have to be careful.");
                Talk.Add("S17_2W", "So disappointed! Zombies at all places!");

                Talk.Add("S18_1W", "Night again! I hate night, it is so creepy.");
                Talk.Add("S18_1H", "Watch out your gunshot. It may disturb the zombies.");
                Talk.Add("S18_2H", "Hey! Look out! It is not a game.");
                Talk.Add("S18_2W", "Sorry, I will be more careful next time.");

                Talk.Add("S19_1H", "Many zombies are coming to us. We have to retreat to the station.");
                Talk.Add("S19_1W", "It is all my fault!");
                Talk.Add("S19_1M", "No zuo No die!");
                Talk.Add("S19_2H", "Hurry up! Move to the station.");
                Talk.Add("S19_2M", "OK! Close up!");

                Talk.Add("S20_1W", "Boss! We are surrounded by the zombies!");
                Talk.Add("S20_1H", "We have to hold on here. Fight!");

                Talk.Add("S21_1H", "It is closer to go this way, but also a bit more dangerous!");
                Talk.Add("S21_1M", "We must race against time.");
                Talk.Add("S21_1W", "It looks so dangerous!");
                Talk.Add("S21_2H", "Insist on it, and we can get through it soon!");

                Talk.Add("S22_1H", "Cheer up! The airplane is not far from us!");
                Talk.Add("S22_1M", "Ya! Victory is just round the corner.");
                Talk.Add("S22_1W", "These zombies seem to be infinite");
                Talk.Add("S22_2H", "Let's stop fighting and get out!");

                Talk.Add("S23_1W", "I see the airplane! I see it!");
                Talk.Add("S23_1H", "How happy you are! Watch out!");
                Talk.Add("S23_2H", "I don't want surprises any more.");

                Talk.Add("S24_1H", "Someone is heavily injured, you take him away first.I'll get you covered!");
                Talk.Add("S24_1W", "I will fight together with you!");
                Talk.Add("S24_2H", "It was a close call! We are now about to escape out!");
                Talk.Add("S24_2W", "It seems we are lucky!");

                Talk.Add("S25_1W", "What...... What...... What is that? So big!");
                Talk.Add("S25_1M", "It's not even funny to get hitted by him.");
                Talk.Add("S25_1H", "Watch out! Get rid of this guy and we are out of danger.");
                Talk.Add("S25_2M", "Finally...... It is almost over!");

                Talk.Add("S26_1H", "The infection is getting worse. We have to give up this place and kill all the infected!");
                Talk.Add("S26_1M", "What a hard decision.");

                Talk.Add("S27_1W", "Boss! Hurry! We are surrounded by zombies!");
                Talk.Add("S27_1M", "Boss! Half a beat slower and you can come and bury us!");

                Talk.Add("S28_1W", "Phew~ Out of danger at last. Thank you, Boss!");
                Talk.Add("S28_1H", "No problem! Be careful in future!");
                Talk.Add("S28_2H", "You! Stop making trouble. I can't clean up your mess every time.");
                Talk.Add("S28_1M", "Not fair! It was her... Uh! OK, my fault!");

                Talk.Add("S29_1H", "Someone fell behind. Let's go and help him!");
                Talk.Add("S29_1M", "Me too!");

                Talk.Add("S30_1W", "My god! Didn't we kill that guy already? How...");
                Talk.Add("S30_1H", "Looks like there is more than one of those things.");
                Talk.Add("S30_1M", "So... what do we do now?");
                Talk.Add("S30_2H", "What else? Kill it. Left alive, it only brings trouble!");
                Talk.Add("S30_2M", "Oh no! It has spotted us.");
                Talk.Add("S30_3H", "Shoot! Quick... Full firepower!");

                Talk.Add("S31_1M", "Bad news! A gang of armed men broke in, killing everyone they see!");
                Talk.Add("S31_1H", "Get organized and fight back. Don't let them think we are easy to bully!");

                Talk.Add("S32_1W", "They are disgusting. They dressed up as zombies to attack us.");
                Talk.Add("S32_1M", "They are mad anyway. That is child's play for them.");
                Talk.Add("S32_1H", "Whoever they are, anyone who threatens our survival is our enemy.");
                Talk.Add("S32_2M", "Right! We must defend our home!");

                Talk.Add("S33_1H", "Quick! A big horde of zombies is coming. We have to stop them fast!");
                Talk.Add("S33_1M", "Got it! Let them taste our power!");

                Talk.Add("S34_1M", "Zombies are trying to break through from the station. Boss is too busy now. Let's go and kill them.");
                Talk.Add("S34_1W", "OK! Move!!");
                Talk.Add("S34_2M", "Their attack is getting weaker. Looks like our plan worked.");
                Talk.Add("S34_2W", "It is not over. We still need to be careful.");

                Talk.Add("S35_1W", "Boss! How about we wreck their supply station under cover of night?");
                Talk.Add("S35_1H", "Good idea! Move now!");
                Talk.Add("S35_2W", "Ha-ha! Now they can get ready to feed the zombies.");
                Talk.Add("S35_2H", "You are quite smart after all!");

                Talk.Add("S36_1W", "Losing their supply station made them furious. Now they are all coming out!");
                Talk.Add("S36_1H", "Don't worry! We will meet whatever comes. They are at the end of their rope!");

                Talk.Add("S37_1M", "Do you think they will fall for it?");
                Talk.Add("S37_1W", "Sure they will! They have no brains!");

                Talk.Add("S38_1H", "Zombies have got inside our station. Find them and kill them.");
                Talk.Add("S38_1M", "Yes!");

                Talk.Add("S39_1M", "Zombies are hanging around the station again. Hold on, guys!");
                Talk.Add("S39_1W", "Sure! No problem, I can still fight!");
                Talk.Add("S39_2W", "Looks like they are giving up this attack!");
                Talk.Add("S39_2M", "That was close. They almost broke through.");

                Talk.Add("S40_1H", "They never give up. This time they are even using that monster!!");
                Talk.Add("S40_1W", "These people are inhuman!");
                Talk.Add("S40_2H", "Careful, everyone. The big guy is coming!!");
                Talk.Add("S40_1M", "Then let it taste our bullets!");

                Talk.Add("S41_1H", "We must destroy their communication center in time. Their numbers cannot grow any more.");
                Talk.Add("S41_1W", "Good idea! Boss is really something!!");

                Talk.Add("S42_1W", "After these battles there are more and more new zombies. We have to deal with them.");
                Talk.Add("S42_1M", "OK! Let's go together!");
                Talk.Add("S42_2W", "I hate the endless battle like this.");
                Talk.Add("S42_2M", "It is for survival. We have no choice.");

                Talk.Add("S43_1H", "More and more people are infected. We must bring the source of the infection under control!");
                Talk.Add("S43_1W", "When can we really stop the virus from spreading?");

                // As in the Chinese block, S44 has only the one entry, S44_1M.
                Talk.Add("S44_1M", "This is a big job. I have to guard our ammunition depot well.");

                Talk.Add("S45_1H", "New zombies at our shelter again. Those bandits are really set on getting rid of us.");
                Talk.Add("S45_1M", "As long as we are here, they will never succeed!");

                Talk.Add("S46_1H", "I have decided to plant a spy in their camp. Which of you will cover him?");
                Talk.Add("S46_1W", "I will!");
                Talk.Add("S46_2W", "Boss! The mission is almost done!");
                Talk.Add("S46_2H", "Well done!");

                Talk.Add("S47_1M", "Here they come again. So annoying! They can't get in, so they just keep harassing us!?");
                Talk.Add("S47_1H", "They must have a new plan. Drive them back first!");
                Talk.Add("S47_2H", "At this point we have to be very careful. We cannot fail at the last step.");
                Talk.Add("S47_2M", "No way. Evil can never defeat justice!!");

                Talk.Add("S48_1H", "What are you doing? Why haven't you come back yet??");
                Talk.Add("S48_1W", "We have trapped a bunch of zombies and are clearing them out!");

                Talk.Add("S49_1W", "Zombies here, of all places?");
                Talk.Add("S49_1M", "Looks like our defenses are not good enough. Luckily we found them in time!");

                Talk.Add("S50_1W", "Oh! The big guy again. Will it never end??");
                Talk.Add("S50_1M", "Looks like those bandits lured it here. Kill these zombies first!!");
                Talk.Add("S50_1H", "Looks like they have run out of tricks.");
                Talk.Add("S50_2W", "So are we getting closer to victory?");

                Talk.Add("S51_1H", "The CDC's serum bank has a serum that stops the virus. We go and find it now.");
                Talk.Add("S51_1M", "This damned doomsday will soon be over.");

                Talk.Add("S52_1M", "It is closer to go through the station, but also a bit more dangerous.");
                Talk.Add("S52_1H", "Then we take the short way. We must race against time.");
                Talk.Add("S52_1W", "It looks so dangerous!");
                Talk.Add("S52_2M", "Keep trying. Maybe we can get through soon.");

                Talk.Add("S53_1H", "Too dangerous, we can't go on this way! Wait! The basement over there seems to lead to the CDC.");
                Talk.Add("S53_1W", "We are here anyway, so let's take the basement!");
                Talk.Add("S53_1M", "This way seems a bit easier!");
                Talk.Add("S53_2W", "Who would charge in blindly like you!");

                // Same text as the S53 lines above, stored again under S54 keys, matching the
                // Chinese block.
                Talk.Add("S54_1H", "Too dangerous, we can't go on this way! Wait! The basement over there seems to lead to the CDC.");
                Talk.Add("S54_1W", "We are here anyway, so let's take the basement!");
                Talk.Add("S54_1M", "This way seems a bit easier!");
                Talk.Add("S54_2W", "Who would charge in blindly like you!");

                Talk.Add("S55_1H", "They seem to know about the serum too. We must hurry and get it before them.");
                Talk.Add("S55_1W", "I will fight them to the end.");

                Talk.Add("S56_1M", "Boss! They got the serum before us. What now?");
                Talk.Add("S56_1H", "Take it back! We can't let them win!");

                Talk.Add("S57_1W", "Boss! I got the serum! I got the serum!");
                Talk.Add("S57_1H", "Pull out now! Don't stay to fight!");
                Talk.Add("S57_1M", "They are trying to drive us into a corner!");
                Talk.Add("S57_2H", "Don't worry! With me here, you won't die!!");

                Talk.Add("S58_1M", "The station has sent a squad to help us!!");
                Talk.Add("S58_1H", "Good! Stay where you are, get ready to fight, and hold on!");
                Talk.Add("S58_1W", "They are too slow. Why aren't they here yet?");
                Talk.Add("S58_2M", "They should be here soon! Hold on a bit longer!");

                Talk.Add("S59_1W", "I see the station! I see it!");
                Talk.Add("S59_1M", "How happy you are! Watch out!");
                Talk.Add("S59_2W", "Thanks for your hard work, guys. This mission is almost over!?");
                Talk.Add("S59_2M", "That was a really narrow escape!");

                Talk.Add("S60_1W", "Hey! Is there something we haven't dealt with yet?");
                Talk.Add("S60_1M", "The big guy again? Will it ever end!");
                Talk.Add("S60_1H", "Watch out! Get rid of this thing and we are out of danger.");
                // After this last Add the table holds 198 entries, so the Count check above stays
                // false for the rest of the process and neither block runs again.
                Talk.Add("S60_2M", "Finally...... It is almost over!");
            }
        }
	}
}
