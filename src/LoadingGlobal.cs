/*
 * Carries a target scene name between scenes and runs a Lua callback once a scene of that name is
 * active. loadMapsScene stores the target and a farm id, then opens the Loading scene, where
 * LoadingPanel reads nextSceneName. loadScene only arms the callback, which Update polls each
 * frame. SetCurEvent routes status text to the StartUp or Loading scene's UI.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using LuaInterface;
using System;

public class LoadingGlobal : MonoBehaviour {

    public static LoadingGlobal Instance;

    public string nextSceneName;

    private bool isLoadFinsh = true;

    private LuaFunction luaFunction;

    public int farm_fid;

    void Awake() {
        // Each Awake overwrites Instance, so the most recently created copy is the one callers
        // reach.
        Instance = this;
    }
    public void loadScene(string next_name, LuaFunction function = null) {
        isLoadFinsh = false;
        nextSceneName = next_name;
        luaFunction = function;
    }

    public void loadMapsScene(string next_name,int _fid){
        nextSceneName = next_name;
        farm_fid = _fid;
        SceneManager.LoadScene("Loading");
    }

    void Update() {
        if(luaFunction != null && !isLoadFinsh) {
            if(SceneManager.GetActiveScene().name == nextSceneName) {

                try{           
                    // The finally block disposes and clears the callback, so it runs only once,
                    // even when it throws.
                    luaFunction.Call();          
                }catch(Exception e){
                    Debug.LogError(e);
                }finally{
                    luaFunction.Dispose();
                    luaFunction = null;           
                }
            }
        }
    }

    public void SetCurEvent(string msg){
        if(SceneManager.GetActiveScene().name == "StartUp"){
            LuaFramework.GameStartUp.Instance.SetEvent(msg);
        }else if(SceneManager.GetActiveScene().name == "Loading"){
            GameObject cav = GameObject.Find("Canvas");
            if(!cav){
                return;
            }
            cav.GetComponent<LoadingPanel>().SetCurEvent(msg);
        }
    }
}
