/*
 * Builds a character GameObject, optionally reshades and tints its materials for the current
 * device tier and scene, then attaches it to the scene and fills in the caller's
 * PlayersGeneratePara. GeneratePlayerIterface either reuses a character already built by
 * UIGenneratePlayer or runs the GeneratePlayer coroutine, which polls CharacterGenerator each
 * frame until its configs are ready. Both routes end in LoadShader, which downloads the scene
 * cubemap and per-material normal-map bundles on middle and High tiers and then invokes
 * AfterGenratePlayer. The character and generator fields carry state between these coroutines, so
 * one instance builds one character at a time.
 */
using UnityEngine;
using System;
using System.Collections;

public class PlayerGenerator : MonoBehaviour
{
    /// <summary>
    /// Static, so it switches every generator between base-then-units building and a single
    /// Generate call.
    /// </summary>
    public static bool isSperateLoad = true;
    private CharacterGenerator generator;
    private GameObject character;
    public delegate void AfterGenratePlayerDelegate(GameObject player, object para);
    /// <summary>
    /// Set to AfterGeneratePlayerFighting before each build starts; LoadShader invokes it as its
    /// last step.
    /// </summary>
    public AfterGenratePlayerDelegate AfterGenratePlayer;
    public static float testTime = 0;

    public void GeneratePlayerIterface(PlayersGeneratePara configPara)
    {
        // Reuse path applies only to the player: the prebuilt object is taken and the static is
        // cleared so no later build picks up the same object, and no CharacterGenerator is created
        // here.
        if (!configPara.isAI && UIGenneratePlayer.player != null)
        {
            character = UIGenneratePlayer.player;
            character.SetActiveRecursively(true);
            character.SetActiveRecursively(false);
            UIGenneratePlayer.player = null;
            AfterGenratePlayer = AfterGeneratePlayerFighting;
            StartCoroutine(LoadShader(configPara));
        }
        else
        {
            AfterGenratePlayer = AfterGeneratePlayerFighting;
            StartCoroutine(GeneratePlayer(configPara.playerConfig, configPara));
        }
    }
    public IEnumerator GeneratePlayer(string playerConfig, object configPara)
    {
        Debug.Log("*******************************************");

        Debug.Log("GeneratePlayer Begin:");
        // testTime is a shared static stopwatch; each step logs the seconds since the previous
        // mark and then resets it.
        testTime = Time.realtimeSinceStartup;
        while (!CharacterGenerator.ReadyToUse)
            yield return 0;
        Debug.Log("CharacterGenerator.ReadyToUse:");
        Debug.Log("" + (Time.realtimeSinceStartup - testTime));
        testTime = Time.realtimeSinceStartup;
        generator = CharacterGenerator.CreateWithConfig(playerConfig);
        Debug.Log("CharacterGenerator.CreateWithConfig:");
        Debug.Log("" + (Time.realtimeSinceStartup - testTime));
        testTime = Time.realtimeSinceStartup;
        // Separate load waits for the base config and then the units config, builds the base, then
        // adds units onto it; otherwise there is one ConfigReady wait and one Generate call.
        if (isSperateLoad)
        {
            while (!generator.CharacterBaseConfigReady)
                yield return 0;
    	    Debug.Log("isSperateLoad:");
    	    Debug.Log("generator.CharacterBaseConfigReady:");
            Debug.Log("" + (Time.realtimeSinceStartup - testTime));
            testTime = Time.realtimeSinceStartup;
            while (!generator.CharacterUnitsConfigReady)
                yield return 0;
    	    Debug.Log("generator.CharacterUnitsConfigReady:");
            Debug.Log("" + (Time.realtimeSinceStartup - testTime));
            testTime = Time.realtimeSinceStartup;
            character = generator.GenerateBase();
    	    Debug.Log("generator.GenerateBase:");
            Debug.Log("" + (Time.realtimeSinceStartup - testTime));
            testTime = Time.realtimeSinceStartup;

            character = generator.GenerateUnits(character, isSperateLoad);
            Debug.Log("generator.GenerateUnits:");
            Debug.Log("" + (Time.realtimeSinceStartup - testTime));
            testTime = Time.realtimeSinceStartup;
        }
        else
        {
            while (!generator.ConfigReady)
                yield return 0;
            character = generator.Generate(isSperateLoad);
        }
        // Deactivated before the shader pass; LoadShader runs as its own coroutine, so this one
        // ends here.
        character.SetActiveRecursively(false);
        StartCoroutine(LoadShader(configPara));
    }

    private IEnumerator LoadShader(object configPara)
    {
        Debug.Log("LoadShader:");
        Cubemap cubemap = null;
        UnityEngine.Object UOCubemap = null;
        // Yields one frame before any work, so even low tiers reach the callback a frame later.
        yield return 0;

        switch (GameSystemSetting.systemPerformance)
        {
            // low and low_middle keep the generated materials unchanged and go straight to the
            // callback.
            case SystemPerformance.low:
            case SystemPerformance.low_middle:
                break;
            case SystemPerformance.middle:
            case SystemPerformance.High:
                // The shader is found once and cached in UIGenneratePlayer.shader for all later
                // builds.
                if (UIGenneratePlayer.shader == null)
                {
                    UIGenneratePlayer.shader = Shader.Find("Custom/MyOpaque");
                }

                Debug.Log("Shader.Find(Custom/MyOpaque):");
                Debug.Log("" + (Time.realtimeSinceStartup - testTime));
                testTime = Time.realtimeSinceStartup;
                // Scene IDs are used 1-based: scene 1 selects CubemapName[0]. The cubemap bundle
                // is '<name>.assetbundle', and the asset inside is loaded under the same name.
                int sceneid = GameDataSave.ReadSceneID();
                //assetbundle 路径
                string assetURL = ResourceString.CubemapName[sceneid - 1];

                // Download and asset load are polled each frame, in that order; IsAssetLoaded
                // returns the object through UOCubemap, which is reused later for the normal-map
                // material.
                LoadOtherAssets.DownAssets(assetURL + ".assetbundle");
                while (!LoadOtherAssets.IsAssetsWWWDone(assetURL))
                    yield return 0;
                LoadOtherAssets.LoadAsset(assetURL, assetURL, typeof(Cubemap));
                while (!LoadOtherAssets.IsAssetLoaded(assetURL, out UOCubemap))
                    yield return 0;
                cubemap = (Cubemap)UOCubemap;

                Texture envBRDFTexture = Resources.Load("Material/GameObject_BRDFTex1") as Texture;
                // Starts at 1, so material 0 keeps its original shader and textures.
                for (int i = 1; i < character.renderer.sharedMaterials.Length; i++)
                {
                    string normalMapAssetURL;
                    // Always true with GameSystemSetting's middle (401) and High (501) LOD values,
                    // unless globalMaximumLOD is changed elsewhere.
                    if (Shader.globalMaximumLOD > 400)
                    {
                        normalMapAssetURL = character.renderer.sharedMaterials[i].name;
                        // The bundle name comes from the material name cut at its first space:
                        // 'Armor01 (Instance)' becomes 'Armor01_normalMap', fetched from
                        // 'Armor01_normalMap.assetbundle'.
                        int index = normalMapAssetURL.IndexOf(" ");
                        if (index >= 0)
                        {
                            normalMapAssetURL = normalMapAssetURL.Remove(index);
                        }
                        normalMapAssetURL += "_normalMap";
                        LoadOtherAssets.DownAssets(normalMapAssetURL + ".assetbundle");
                        while (!LoadOtherAssets.IsAssetsWWWDone(normalMapAssetURL))
                            yield return 0;
                        LoadOtherAssets.LoadAsset(normalMapAssetURL, normalMapAssetURL, typeof(Material));
                        while (!LoadOtherAssets.IsAssetLoaded(normalMapAssetURL, out UOCubemap))
                            yield return 0;
                        Material normalMapMaterial = (Material)UOCubemap;
                        // The material's own main texture is read before the shader swap and
                        // written back after it; the bump and mask textures come from the
                        // downloaded material.
                        Texture mainTexture = character.renderer.sharedMaterials[i].GetTexture("_MainTex");
                        Texture bumpMapTexture = normalMapMaterial.GetTexture("_BumpMap");
                        Texture maskTexture = normalMapMaterial.GetTexture("_Spec_Gloss_Reflec_Masks");
                        // sharedMaterials are changed in place, so any other renderer using the
                        // same material asset sees the new shader and textures.
                        character.renderer.sharedMaterials[i].shader = UIGenneratePlayer.shader;
                        character.renderer.sharedMaterials[i].SetTexture("_MainTex", mainTexture);
                        character.renderer.sharedMaterials[i].SetTexture("_BumpMap", bumpMapTexture);
                        character.renderer.sharedMaterials[i].SetTexture("_Spec_Gloss_Reflec_Masks", maskTexture);
                        character.renderer.sharedMaterials[i].SetTexture("_Cube", cubemap);
                        character.renderer.sharedMaterials[i].SetTexture("_BRDFTex", envBRDFTexture);

                        // A null configPara skips tinting. When it is present it must be a
                        // PlayersGeneratePara, and for AI its PropertiesBase must be an
                        // AIPlayerProperties.
                        if (configPara != null)
                        {
                            PlayersGeneratePara configParas = (PlayersGeneratePara)configPara;
                            if (configParas.isAI)
                            {
                                AIPlayerProperties aiproperty = (AIPlayerProperties)configParas.PropertiesBase;
                                // The lowercased bundle name picks the tint, and the first match
                                // wins in the order armor, helmet, shield, sword. The 0-255
                                // channels are scaled, so Armor_R 255 gives 1.0 and 51 gives 0.2.
                                // Names matching none keep their colour.
                                if (normalMapAssetURL.ToLower().Contains(("armor")))
                                {
                                    Color color = new Color(aiproperty.Armor_R/255.0f, aiproperty.Armor_G/255.0f, aiproperty.Armor_B/255.0f, 1);
                                    character.renderer.sharedMaterials[i].SetColor("_Color", color);
                                }
                                else if (normalMapAssetURL.ToLower().Contains(("helmet")))
                                {
                                    Color color = new Color(aiproperty.Helmet_R / 255.0f, aiproperty.Helmet_G / 255.0f, aiproperty.Helmet_B / 255.0f, 1);
                                    character.renderer.sharedMaterials[i].SetColor("_Color", color);
                                }
                                else if (normalMapAssetURL.ToLower().Contains(("shield")))
                                {
                                    Color color = new Color(aiproperty.Shield_R / 255.0f, aiproperty.Shield_G / 255.0f, aiproperty.Shield_B / 255.0f, 1);
                                    character.renderer.sharedMaterials[i].SetColor("_Color", color);
                                }
                                else if (normalMapAssetURL.ToLower().Contains(("sword")))
                                {
                                    Color color = new Color(aiproperty.Sword_R / 255.0f, aiproperty.Sword_G / 255.0f, aiproperty.Sword_B / 255.0f, 1);
                                    character.renderer.sharedMaterials[i].SetColor("_Color", color);
                                }
                            }
                        }

                        SetMaterialsParams(sceneid, character.renderer.sharedMaterials[i]);
                    }
                }
                break;
        }

        Debug.Log("" + (Time.realtimeSinceStartup - testTime));
        testTime = Time.realtimeSinceStartup;
        // Runs for every tier once the material work is done; isFinish is only set inside this
        // callback.
        if (AfterGenratePlayer != null)
        {
            AfterGenratePlayer(character, configPara);
        }
    }
    private void SetMaterialsParams(int SceneID, Material material)
    {
        // Scene 3 gets lower shininess, gloss and reflection; every other scene ID shares the
        // default set.
        switch (SceneID)
        {
            case 3:
                material.SetFloat("_Shininess", 1.5f);
                material.SetFloat("_Gloss", 0.5f);
                material.SetFloat("_Reflection", 0.15f);
                break;
            default:
                material.SetFloat("_Shininess", 1.6f);
                material.SetFloat("_Gloss", 0.7f);
                material.SetFloat("_Reflection", 0.8f);
                break;
        }
    }

    private void AfterGeneratePlayerFighting(GameObject character, object para)
    {

        // para must be a non-null PlayersGeneratePara.
        PlayersGeneratePara configPara = (PlayersGeneratePara)para;
        character.layer = LayerMask.NameToLayer("TransparentFX");
        character.transform.parent = configPara.parent;
        // World position and rotation are zeroed after parenting; the start pose is applied
        // through configPara.player further down.
        character.transform.position = Vector3.zero;
        character.transform.eulerAngles = Vector3.zero;

        character.renderer.useLightProbes = true;
        // The clip is looked up by the enum name of animationType, so a clip with that exact name
        // must exist on the character.
        character.animation[configPara.animationType.ToString()].speed = 1;
        character.animation.Play(configPara.animationType.ToString(), PlayMode.StopAll);
        configPara.animationCtrl.charactorHolder = character;

        // The two branches differ only in the 1.1 uniform scale given to AI characters.
        if (configPara.isAI)
        {
            GameObject AICharactor = character;
            AICharactor.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            AICharactor.AddComponent<SwooshTest>();
            // The trail sits on the right-hand weapon bone found by this fixed path. Its children
            // '01' and '02' mark the blade base and tip, and FindChild returns null if the rig
            // lacks them.
            Transform swooshParent = AICharactor.transform.FindChild("Line001/zhongxin/jizhui1/jizhui2/jizhui3/jian_right/right1/right2/shou_right/jian_Bone");//右手武器的父对象 
            swooshParent.gameObject.AddComponent<MeleeWeaponTrail>(); //为剑添加拖尾
            MeleeWeaponTrail meleeWeaponTrail = swooshParent.gameObject.GetComponent<MeleeWeaponTrail>();
            Transform baseObject = swooshParent.FindChild("01");//剑刃起始空物体
            Transform tipObject = swooshParent.FindChild("02");
            meleeWeaponTrail._base = baseObject;
            meleeWeaponTrail._tip = tipObject;
            Material _material = Resources.Load("Material/Swoosh01") as Material;
            meleeWeaponTrail._material = _material;

            SwooshTest swooshTest = AICharactor.GetComponent<SwooshTest>();
            swooshTest._trail = meleeWeaponTrail;

            // The SwooshTest on the root holds the trail and is registered with the player's
            // effect controller.
            configPara.player.playerEffectCtrl.swooshTest = swooshTest;
        }
        else
        {
            GameObject charactor = character;
            charactor.AddComponent<SwooshTest>();
            Transform swooshParent = charactor.transform.FindChild("Line001/zhongxin/jizhui1/jizhui2/jizhui3/jian_right/right1/right2/shou_right/jian_Bone");//右手武器的父对象 
            swooshParent.gameObject.AddComponent<MeleeWeaponTrail>(); //为剑添加拖尾
            MeleeWeaponTrail meleeWeaponTrail = swooshParent.gameObject.GetComponent<MeleeWeaponTrail>();
            Transform baseObject = swooshParent.FindChild("01");//剑刃起始空物体
            Transform tipObject = swooshParent.FindChild("02");
            meleeWeaponTrail._base = baseObject;
            meleeWeaponTrail._tip = tipObject;
            Material _material = Resources.Load("Material/Swoosh01") as Material;
            meleeWeaponTrail._material = _material;

            SwooshTest swooshTest = charactor.GetComponent<SwooshTest>();
            swooshTest._trail = meleeWeaponTrail;
            configPara.player.playerEffectCtrl.swooshTest = swooshTest;
        }

        // initPos and initRot go to the Player object rather than straight onto this transform.
        configPara.player.SetPosition(configPara.initPos);
        configPara.player.SetRotation(configPara.initRot);
        configPara.player.transformMiddleFront = character.transform.FindChild("Line001/zhongxin");
        configPara.player.transformShieldPoint = character.transform.FindChild("Line001/zhongxin/jizhui1/jizhui2/jizhui3/jian_left/left1/left2/dun_Bone/03");
        // Set last, so a caller polling isFinish sees every reference above already assigned.
        configPara.currentProgress = 1;
        configPara.isFinish = true;
    }
    public void ClearAssetBundle()
    {
        // generator is only set by GeneratePlayer; if that never ran on this instance, there is
        // nothing to unload.
        if (generator != null)
        {
            generator.UnLoadAssetBundle();
        }
    }
}
