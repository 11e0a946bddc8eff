/*
 * Bootstraps the game from one object kept across scene loads. Start sets the log state and
 * channel ID and builds a GameXyFarmManager child. That child holds background and effect
 * AudioSource children and the Main, LoadingGlobal and Example components. Start then runs
 * LoadPrefab, which clears cached bundles when the app's major or minor version number rose.
 * LoadPrefab then initializes the ResourceManager and instantiates the loading Canvas from the
 * startup bundle.
 */
using LuaFramework;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;


public class Global : MonoBehaviour {
    private static Global Instance;

    public static string TAG = "Unity-Farm::";

    void Awake() {

        // A later copy destroys its own GameObject, so the first instance stays the one in use.
        if(Instance != null) {
            Destroy(this.gameObject);
            return;
        }
        Instance = this;
    }

    void Start() {

        Util.SetLogState(0);
        Util.SetChannelID(0);

        // This object is parented under Global, so DontDestroyOnLoad below also keeps the manager
        // and its components alive.
        GameObject game_manager_obj = new GameObject("GameXyFarmManager");
        game_manager_obj.transform.SetParent(transform);

        GameObject backAudio = new GameObject("BackGroundAudio");
        GameObject effAudio = new GameObject("EffectSoundAudio");

        backAudio.AddComponent<AudioSource>();
        effAudio.AddComponent<AudioSource>();

        backAudio.transform.SetParent(game_manager_obj.transform);
        effAudio.transform.SetParent(game_manager_obj.transform);

        game_manager_obj.AddComponent<Main>();
        game_manager_obj.AddComponent<LoadingGlobal>();
        game_manager_obj.AddComponent<Example>();

        DontDestroyOnLoad(this);

        StartCoroutine(LoadPrefab());
    }

    private IEnumerator LoadPrefab() {

        // The saved version defaults to the running version, so with no saved value the strings
        // match and nothing is cleared.
        string cur_v = PlayerPrefs.GetString("renvonor_Farm_Vec", Application.version);
        string target_v = Application.version; 

        bool is_clear = false;
        if (!string.Equals(target_v, cur_v)) {
            string[] cur_vs = cur_v.Split(new[]{'.'});
            string[] target_vs = target_v.Split(new[]{'.'});
            int cur_v_1 = 0, target_v_1 = 0, cur_v_2 = 0, target_v_2 = 0;
            // TryParse leaves 0 for a part it cannot parse; the minor parts are read only when
            // both strings have one, otherwise both stay 0.
            int.TryParse(cur_vs[0], out cur_v_1);
            int.TryParse(target_vs[0], out target_v_1);
            if (cur_vs.Length > 1 && target_vs.Length > 1) {
                int.TryParse(cur_vs[1], out cur_v_2);
                int.TryParse(target_vs[1], out target_v_2);
            }
            // Example: saved 1.3 and app 1.4 give majors 1 and 1 and minors 3 and 4, so bundles
            // are cleared. Saved 1.3.2 and app 1.3.5 differ only past the minor number and clear
            // nothing.
            if (target_v_1 > cur_v_1) {
                is_clear = true;
            } else if (target_v_2 > cur_v_2) {
                is_clear = true;
            }
        }
        if(is_clear){
            
            Util.ClearupAllBundles();
            // Waits one frame after clearing before the ResourceManager is created and loads from
            // bundles.
            yield return null;
            
        }

        ResourceManager resManager = AppFacade.Instance.AddManager<ResourceManager>("ResourceManager");
        resManager.Initialize();
        
        GameObject canvas_loading_gameObj = (GameObject)GameObject.Instantiate(resManager.LoadAsset<GameObject>("startup.unity3d", "Canvas"));
        canvas_loading_gameObj.name = "Canvas";
        canvas_loading_gameObj.transform.localPosition = Vector3.zero;
        canvas_loading_gameObj.transform.localScale = Vector3.one;
        // Zero offsets make the canvas rect match its anchors exactly.
        canvas_loading_gameObj.GetComponent<RectTransform>().offsetMax = new Vector2(0f,0f);
        canvas_loading_gameObj.GetComponent<RectTransform>().offsetMin = new Vector2(0f,0f);
    }
}
