/*
 * Drives a menu on this object and a shared back button found under the object tagged MainPlane.
 * Start wires the back button to reload scene 0; MyClick then swaps its listener to
 * backButtonEvent, fires an EndAnimator trigger on heb_main and reveals one child panel, and
 * backButtonEvent undoes all of that and restores the scene-reload listener, so the same button
 * either closes the panel or leaves the scene. JingDianClick turns a short code into a place name,
 * which LoadAudio uses as the key for a Resources clip, an image and a description shown on
 * Canvas_player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonEvent : MonoBehaviour
{
    /// <summary>
    /// MyClick compares plain strings that spell these member names.
    /// </summary>
    public enum buttonState
    {
        jingdiangaikuang,
        xianlutuijian,
        jingdianjieshao
    }
    /// <summary>
    /// Audio player canvas assigned in the Inspector; LoadAudio activates it before filling it.
    /// </summary>
    public GameObject Canvas_player;
    void Start()
    {
        GameObject.FindGameObjectWithTag("MainPlane").transform.FindChild("backButton").GetComponent<Button>().onClick.AddListener(backToMain);
    }

    void closeButtonEvent()
    {
        // Resets the counter on the shared DefaultTrackableEventHandler instance, then hides the
        // back button and three child panels and stops the audio on the object tagged GameObject.
        DefaultTrackableEventHandler.Instance.num = 0;
        GameObject.Find("backButton").SetActive(false);
        GameObject.FindGameObjectWithTag("GameObject").GetComponent<AudioSource>().Stop();
        GameObject.FindGameObjectWithTag("GameObject").transform.Find("xianlu").gameObject.SetActive(false);
        GameObject.FindGameObjectWithTag("GameObject").transform.Find("gaikuang").gameObject.SetActive(false);
        GameObject.FindGameObjectWithTag("GameObject").transform.Find("fall").gameObject.SetActive(false);
    }

    public void MyClick(string buttonState)
    {
        switch (buttonState)
        {
            case "jingdiangaikuang":
                Debug.Log("ZZZ");
                // RemoveAllListeners clears only listeners added from script, so removing
                // backToMain first keeps one click from both closing the panel and reloading the
                // scene.
                GameObject.FindGameObjectWithTag("MainPlane").transform.FindChild("backButton").GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject.FindGameObjectWithTag("MainPlane").transform.FindChild("backButton").GetComponent<Button>().onClick.AddListener(backButtonEvent);
                GameObject.Find("heb_main").GetComponent<Animator>().SetTrigger("EndAnimator");
                transform.FindChild("gaikuang").gameObject.SetActive(true);
                // Only this panel starts the AudioSource on this object; backButtonEvent stops it.
                gameObject.GetComponent<AudioSource>().Play();
                break;
            case "xianlutuijian":
                Debug.Log("XXX");
                GameObject.FindGameObjectWithTag("MainPlane").transform.FindChild("backButton").GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject.FindGameObjectWithTag("MainPlane").transform.FindChild("backButton").GetComponent<Button>().onClick.AddListener(backButtonEvent);
                GameObject.Find("heb_main").GetComponent<Animator>().SetTrigger("EndAnimator");
                transform.FindChild("xianlu").gameObject.SetActive(true);
                break;
            case "jingdianjieshao":
                Debug.Log("XXX");
                GameObject.FindGameObjectWithTag("MainPlane").transform.FindChild("backButton").GetComponent<Button>().onClick.RemoveAllListeners();
                GameObject.FindGameObjectWithTag("MainPlane").transform.FindChild("backButton").GetComponent<Button>().onClick.AddListener(backButtonEvent);
                GameObject.Find("heb_main").GetComponent<Animator>().SetTrigger("EndAnimator");
                transform.FindChild("fall").gameObject.SetActive(true);
                break;
            // Any other string changes nothing apart from the log below.
            default:
                break;
        }

        Debug.Log("点击");
    }
    IEnumerator waitOneSecond()
    {
        yield return new WaitForSeconds(1f);
    }
    void LoadAudio(string name)
    {
        Canvas_player.SetActive(true);
        // Resource paths are music/ or pic/ followed by the place name, so asset names must match
        // the strings passed in exactly.
        Canvas_player.GetComponent<AudioSource>().clip = Resources.Load("music/" + name) as AudioClip;

        Texture2D texture = Resources.Load("pic/" + name) as Texture2D;
        // The rect spans the whole texture and the pivot sits at its centre; a 512 by 256 texture
        // gives Rect(0, 0, 512, 256).
        Sprite sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));

        GameObject.FindGameObjectWithTag("audioImage").GetComponent<Image>().sprite = sprite;
        // A name without a case keeps the description text from the previous call, while the title
        // below is still updated.
        switch (name)
        {
            case "冰雪艺术馆":
                GameObject.FindGameObjectWithTag("audioText").GetComponent<Text>().text = "冰雪艺术馆建于2000年，占地5000平方米，馆内净高7米，内有冰景100余件，是目前世界上规模最大的室内冰雪艺术场馆。馆内冰景以松花江天然冰和人工雪为材料，经过冰雪艺术家独具匠心的雕琢，制造成玲珑剔透、形态万千的冰雪艺术精品。填补了哈尔滨三季看不到冰雪的空白。室外夏日炎炎、室内冰天雪地，堪称是超时代的享受，也是北国一大奇观。冰雪艺术馆自建馆以来，得到中外游客的一致好评。今年年初，冰雪艺术馆经过两个多月的重新装修、艺术灯饰的布设和冰雪景观的重新雕制，已于三月份开始接待游人。以哈尔滨风情为主题的中央大街、极乐寺、尼古拉大教堂等十大景区近百件冰雕作品在馆内展出，总用冰量达6000立方米，是5年来作品和景观效果最好的一年。";
                break;
            case "丁香园":
                GameObject.FindGameObjectWithTag("audioText").GetComponent<Text>().text = "丁香园建于1996年，占地1.2公顷。丁香花作为哈尔滨市市花，市民对它总是怀着一种特殊的感情，每逢夏日，市民多到这里来赏花。在丁香园里栽有12个品种上千株丁香，其中有紫丁香、白丁香、暴马丁香、北京丁香、红丁香、小叶丁香、辽东丁香、什锦丁香等，5月至7月，各品种丁香争相开放，姹紫嫣红，花香浓郁，喜人醉人。这是我市目前品种较齐全的丁香专类园。为了给鸟类创造良好的生活条件，在丁香园中筑巢100多个以招引鸟类，游人在欣赏丁香的同时，还可以欣赏到鸟儿们的鸣唱。";
                break;
            case "俄式风情园":
                GameObject.FindGameObjectWithTag("audioText").GetComponent<Text>().text = "哈尔滨作为我国历史文化名城，有着独特的历史文化底蕴，素有“东方小巴黎”和“东方莫斯科”之称。太阳岛风景区更以俄式风情和避暑胜地著称于世。作为上个世纪俄罗斯人休假、避暑的理想场所，太阳岛随处散落着俄罗斯文化的痕迹：在岛上居住的俄侨和中国人民关系融洽，生活习俗互相影响渗透，中西文化互相融合，构成了特有的、极其浪漫的异国风情和神韵；岛上遍布的萋萋芳草、婷婷绿柳掩映下的黄墙红瓦尖顶、玲珑别致的俄式建筑，向游人展示浓郁的俄罗斯风情，体会醇厚的异域文化神韵，体现着哈尔滨对外开放的历史和对外来文化的、尊重保护的宽广胸怀。";
                break;
            case "俄罗斯艺术展馆":
                GameObject.FindGameObjectWithTag("audioText").GetComponent<Text>().text = "离开核心区域，到达景区东北部，俄罗斯艺术展览馆位于这里，使用面积1742平方米，建筑及周边园林环境均为俄罗斯风格，与展览馆风格协调一致。展馆定位突出哈尔滨与俄罗斯的地域优势及文化互动的特征。体现了民间收藏馆朴实、真挚的陈列风格。与周边环境紧密契合，使之具有深层次的艺术欣赏价值。俄罗斯艺术展览馆藏品4000余件，展品1200余件，是目前我国最大的私人收藏展览馆。主要设常设展区、暂设展区、艺术交流创作演示区三个区域。";
                break;
            case "水阁云天":
                GameObject.FindGameObjectWithTag("audioText").GetComponent<Text>().text = "从浴日台返回太阳岛风景区的核心区域，首先推荐游览水阁云天，水阁云天主景面积1515平方米，1980年建造，采用现代化园林造景手法，凭水而建。分长廊、边廊、方阁三部分。登上水阁，可尽情享受“层台叠翠，上出重霄；飞阁流丹，下临无地”的意趣。";
                break;
            case "笨熊乐园":
                GameObject.FindGameObjectWithTag("audioText").GetComponent<Text>().text = "掩映在枝叶茂密、绿荫浓浓的笨熊乐园便是一个童话般的游乐世界。笨熊乐园不仅是黑龙江省内唯一的生态型景观游乐园，也从此将太阳岛风景区由休闲观光型提升为休闲观光娱乐型的旅游胜地。太阳岛笨熊乐园颇具创意，通过卡通故事将各个游乐项目串联成一个主题游玩路线。乐园的主题故事很富有童趣，笨熊自然是故事的主角，还有跳鹿、野蛮免、傻蜜蜂、小野猪、小花狗、小灵猴、乖乖鼠等一群天真、活泼的小伙伴们带你进入美妙的童话世界。";
                break;

        }
        GameObject.FindGameObjectWithTag("audioTextName").GetComponent<Text>().text = name;

    }
    /// <summary>
    /// Maps each short code to the place name used as both resource name and description key; other
    /// codes do nothing.
    /// </summary>
    public void JingDianClick(string buttonState)
    {
        switch (buttonState)
        {
            case "BX":
                LoadAudio("冰雪艺术馆");
                break;
            case "DXY":
                LoadAudio("丁香园");
                break;
            case "SGYT":
                LoadAudio("水阁云天");
                break;
            case "BXLY":
                LoadAudio("笨熊乐园");
                break;
            case "ELSFQYSZLG":
                LoadAudio("俄罗斯艺术展馆");
                break;
            case "ELS":
                LoadAudio("俄式风情园");
                break;
            default:
                break;
        }

    }
    public void backToMain()
    {
        // Loads the scene at build index 0.
        SceneManager.LoadScene(0);
    }
    public void backButtonEvent()
    {
        // Reverses MyClick: stops the panel audio, fires the back trigger, hides all three panels
        // whichever was open, and hands the back button back to backToMain.
        gameObject.GetComponent<AudioSource>().Stop();
        GameObject.Find("heb_main").GetComponent<Animator>().SetTrigger("back");

        transform.FindChild("xianlu").gameObject.SetActive(false);
        transform.FindChild("gaikuang").gameObject.SetActive(false);
        transform.FindChild("fall").gameObject.SetActive(false);
        GameObject.FindGameObjectWithTag("MainPlane").transform.FindChild("backButton").GetComponent<Button>().onClick.RemoveAllListeners();
        GameObject.FindGameObjectWithTag("MainPlane").transform.FindChild("backButton").GetComponent<Button>().onClick.AddListener(backToMain);
    }

    public void repeat()
    {
        // Turning the panel off and on again reruns the OnDisable and OnEnable of its components,
        // and Play restarts this object's clip from the beginning.
        transform.FindChild("gaikuang").gameObject.SetActive(false);
        transform.FindChild("gaikuang").gameObject.SetActive(true);
        gameObject.GetComponent<AudioSource>().Play();
    }

    void Update()
    {

    }
}
