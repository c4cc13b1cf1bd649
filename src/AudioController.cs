/*
 * Plays, stops and adjusts the game's sounds from one persistent object, where each sound is an
 * AudioSource assigned in the inspector and chosen by an AudioName value. PlaySound maps the name
 * to its source, applies gate checks and the saved music or effect level (a percentage from 0 to
 * 100), then records looping sources in two lists. Volume changes, mute, pause, resume and focus
 * handling act only on those lists, so a looping source answers them only after PlaySound has
 * started it. StopMusic removes single sources from the lists, and StopAllSounds clears both.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AudioController : MonoBehaviour
{

    #region Background Music
    /// <summary>
    /// Background tracks. These six are the sources that StopMusic and StopAllSounds handle by
    /// name.
    /// </summary>
    public AudioSource Music_background_arena;
    public AudioSource Music_background_boss;
    public AudioSource Music_background_camp;
    public AudioSource Music_background_castle;
    public AudioSource Music_background_menu;
    public AudioSource Music_background_prepareBattle;

    #endregion

    #region Try for short music
    /// <summary>
    /// Effect sources. Whether one loops depends on its AudioSource settings, and PlaySound adds it
    /// to the effect list only when loop is set.
    /// </summary>
    public AudioSource SFX_achi_finish;
    public AudioSource SFX_achi_rewardClaim;
    public AudioSource SFX_block;
    public AudioSource SFX_button_click;
    public AudioSource SFX_chop_heavy;
    public AudioSource SFX_chop_light;
    public AudioSource SFX_diamond_add;
    public AudioSource SFX_enemyShout1_attack;
    public AudioSource SFX_enemyShout1_beAttacked;
    public AudioSource SFX_enemyShout2_attack;
    public AudioSource SFX_enemyShout2_beAttacked;
    public AudioSource SFX_equip_equipment;
    public AudioSource SFX_equip_gem;
    public AudioSource SFX_fail;
    public AudioSource SFX_fell;
    public AudioSource SFX_gem_beginFuse;
    public AudioSource SFX_gem_normalFinish;
    public AudioSource SFX_gem_rareFinish;
    public AudioSource SFX_gold_add;
    public AudioSource SFX_kick;
    public AudioSource SFX_knock_armor;
    public AudioSource SFX_knock_shield;
    public AudioSource SFX_level_up;
    public AudioSource SFX_parry;
    public AudioSource SFX_potion_drink;
    public AudioSource SFX_purchase_item;
    public AudioSource SFX_revival;
    public AudioSource SFX_scratch;
    public AudioSource SFX_shield_attack;
    public AudioSource SFX_shield_broke;
    public AudioSource SFX_shout1_attack;
    public AudioSource SFX_shout1_beAttacked;
    public AudioSource SFX_shout2_attack;
    public AudioSource SFX_shout2_beAttacked;
    public AudioSource SFX_stab;
    public AudioSource SFX_superHit;
    public AudioSource SFX_sword_confrontation;
    public AudioSource SFX_task_finish;
    public AudioSource SFX_task_rewardClaim;
    public AudioSource SFX_walk_left;
    public AudioSource SFX_walk_right;
    public AudioSource SFX_win;

    #endregion
    /// <summary>
    /// Looping music sources started through PlaySound, each listed once. Music volume changes,
    /// TurnOnMusic, TurnOffMusic, PauseMusic, ResumeMusic and focus changes all walk this list.
    /// </summary>
    public List<AudioSource> currentLoopAudioList_Music = new List<AudioSource>();
    /// <summary>
    /// Looping effect sources started through PlaySound, walked by TurnOnEffect, TurnOffEffect,
    /// PauseMusic and ResumeMusic.
    /// </summary>
    public List<AudioSource> currentLoopAudioList_Effect = new List<AudioSource>();
    private static AudioController instance;
    /// <summary>
    /// Returns the instance registered in Awake, which is null until the first AudioController has
    /// awakened.
    /// </summary>
    public static AudioController GetInstance()
    {
        return instance;
    }
    void Awake()
    {
        // The first AudioController to wake becomes the instance and is kept across scene loads.
        // Any later one, such as a copy placed in another scene, has its whole GameObject
        // destroyed, so only one set of sources is ever used.
        if (instance == null)
        {
            DontDestroyOnLoad(this);
            instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
    /// <summary>
    /// Forgets all tracked looping sources without stopping them. They keep playing but no longer
    /// respond to volume, mute or pause calls.
    /// </summary>
    public void reset()
    {
        currentLoopAudioList_Music.Clear();
        currentLoopAudioList_Effect.Clear();
    }
    /// <summary>
    /// Chooses a source for the name, then plays it at the saved level. canplay stays false when a
    /// gate check fails or a source that must not overlap is already playing, and then nothing
    /// happens at all, not even loop tracking.
    /// </summary>
    public void PlaySound(AudioName soundType)
    {
        var canplay = false;
        AudioSource audio = null;
        var isMusic = false;
        switch (soundType)
        {
            #region Background Music
            case AudioName.Music_background_arena:
                // Arena, boss, camp and castle music also need AssistCal.CanPlayMusic to return
                // true, or the request is dropped. Menu and prepare-battle music skip this check.
                if (AssistCal.CanPlayMusic())
                {
                    isMusic = true;
                    // A track that is already playing is not restarted, so repeated requests for
                    // the same music keep it continuous.
                    if (!Music_background_arena.isPlaying)
                    {
                        canplay = true;
                        audio = Music_background_arena;
                    }
                }

                break;
            case AudioName.Music_background_boss:
                if (AssistCal.CanPlayMusic())
                {
                    isMusic = true;
                    if (!Music_background_boss.isPlaying)
                    {
                        canplay = true;
                        audio = Music_background_boss;
                    }
                }

                break;
            case AudioName.Music_background_camp:
                if (AssistCal.CanPlayMusic())
                {
                    isMusic = true;
                    if (!Music_background_camp.isPlaying)
                    {
                        canplay = true;
                        audio = Music_background_camp;
                    }
                }

                break;
            case AudioName.Music_background_castle:
                if (AssistCal.CanPlayMusic())
                {
                    isMusic = true;
                    if (!Music_background_castle.isPlaying)
                    {
                        canplay = true;
                        audio = Music_background_castle;
                    }
                }

                break;
            case AudioName.Music_background_menu:
                isMusic = true;
                if (!Music_background_menu.isPlaying)
                {
                    canplay = true;
                    audio = Music_background_menu;
                }

                break;
            case AudioName.Music_background_prepareBattle:
                isMusic = true;
                if (!Music_background_prepareBattle.isPlaying)
                {
                    canplay = true;
                    audio = Music_background_prepareBattle;
                }

                break;
            #endregion
            #region try for short music
            // Most effects play with no check. Play restarts the source, so a quick repeat cuts
            // off the earlier playback instead of overlapping it.
            case AudioName.SFX_achi_finish:
                isMusic = false;
                canplay = true;
                audio = SFX_achi_finish;
                break;

            case AudioName.SFX_achi_rewardClaim:
                isMusic = false;
                canplay = true;
                audio = SFX_achi_rewardClaim;

                break;
            case AudioName.SFX_block:
                isMusic = false;
                canplay = true;
                audio = SFX_block;

                break;
            case AudioName.SFX_button_click:
                isMusic = false;
                canplay = true;
                audio = SFX_button_click;

                break;
            case AudioName.SFX_chop_heavy:
                // Combat effects such as chops, stabs, kicks, scratches, shield attacks and attack
                // shouts are gated by AssistCal.CanPlaySomeSound and skipped when it returns
                // false.
                if (AssistCal.CanPlaySomeSound())
                {
                    isMusic = false;
                    canplay = true;
                    audio = SFX_chop_heavy;

                }
                break;
            case AudioName.SFX_chop_light:
                if (AssistCal.CanPlaySomeSound())
                {
                    isMusic = false;
                    canplay = true;
                    audio = SFX_chop_light;

                }
                break;
            case AudioName.SFX_diamond_add:
                isMusic = false;
                canplay = true;
                audio = SFX_diamond_add;

                break;
            case AudioName.SFX_enemyShout1_attack:
                if (AssistCal.CanPlaySomeSound())
                {
                    isMusic = false;
                    canplay = true;
                    audio = SFX_enemyShout1_attack;

                }
                break;
            // An enemy hit cry is not restarted while it is still playing. Either way, both enemy
            // attack shouts are stopped so they do not mix with the cry, even when the cry itself
            // is skipped.
            case AudioName.SFX_enemyShout1_beAttacked:
                isMusic = false;

                if (!SFX_enemyShout1_beAttacked.isPlaying)
                {
                    canplay = true;
                    audio = SFX_enemyShout1_beAttacked;
                }
                StopSound(AudioName.SFX_enemyShout2_attack);
                StopSound(AudioName.SFX_enemyShout1_attack);

                break;
            case AudioName.SFX_enemyShout2_attack:
                if (AssistCal.CanPlaySomeSound())
                {
                    isMusic = false;
                    canplay = true;
                    audio = SFX_enemyShout2_attack;

                }
                break;
            case AudioName.SFX_enemyShout2_beAttacked:
                isMusic = false;

                if (!SFX_enemyShout2_beAttacked.isPlaying)
                {
                    canplay = true;
                    audio = SFX_enemyShout2_beAttacked;
                }
                StopSound(AudioName.SFX_enemyShout2_attack);
                StopSound(AudioName.SFX_enemyShout1_attack);
                break;
            case AudioName.SFX_equip_equipment:
                isMusic = false;
                canplay = true;
                audio = SFX_equip_equipment;

                break;

            case AudioName.SFX_equip_gem:
                isMusic = false;
                canplay = true;
                audio = SFX_equip_gem;

                break;
            case AudioName.SFX_fail:
                isMusic = false;
                canplay = true;
                audio = SFX_fail;

                break;
            case AudioName.SFX_fell:
                isMusic = false;
                canplay = true;
                audio = SFX_fell;

                break;
            case AudioName.SFX_gem_beginFuse:
                isMusic = false;
                canplay = true;
                audio = SFX_gem_beginFuse;

                break;
            case AudioName.SFX_gem_normalFinish:
                isMusic = false;
                canplay = true;
                audio = SFX_gem_normalFinish;

                break;
            case AudioName.SFX_gem_rareFinish:
                isMusic = false;
                canplay = true;
                audio = SFX_gem_rareFinish;

                break;
            case AudioName.SFX_gold_add:
                isMusic = false;
                canplay = true;
                audio = SFX_gold_add;

                break;
            case AudioName.SFX_kick:
                if (AssistCal.CanPlaySomeSound())
                {
                    isMusic = false;
                    canplay = true;
                    audio = SFX_kick;

                }
                break;
            case AudioName.SFX_knock_armor:
                isMusic = false;
                canplay = true;
                audio = SFX_knock_armor;

                break;
            case AudioName.SFX_knock_shield:
                isMusic = false;
                canplay = true;
                audio = SFX_knock_shield;

                break;
            case AudioName.SFX_level_up:
                isMusic = false;
                canplay = true;
                audio = SFX_level_up;

                break;
            case AudioName.SFX_parry:
                isMusic = false;
                canplay = true;
                audio = SFX_parry;

                break;
            case AudioName.SFX_potion_drink:
                isMusic = false;
                canplay = true;
                audio = SFX_potion_drink;

                break;
            case AudioName.SFX_purchase_item:
                isMusic = false;
                canplay = true;
                audio = SFX_purchase_item;

                break;
            case AudioName.SFX_revival:
                isMusic = false;
                canplay = true;
                audio = SFX_revival;

                break;
            case AudioName.SFX_scratch:
                if (AssistCal.CanPlaySomeSound())
                {
                    isMusic = false;
                    canplay = true;
                    audio = SFX_scratch;

                }
                break;
            case AudioName.SFX_shield_attack:
                if (AssistCal.CanPlaySomeSound())
                {
                    isMusic = false;
                    canplay = true;
                    audio = SFX_shield_attack;

                }
                break;
            case AudioName.SFX_shield_broke:
                isMusic = false;
                canplay = true;
                audio = SFX_shield_broke;

                break;
            // Player attack shouts are both gated and never retriggered while still playing.
            case AudioName.SFX_shout1_attack:
                if (AssistCal.CanPlaySomeSound())
                {
                    isMusic = false;
                    if (!SFX_shout1_attack.isPlaying)
                    {
                        canplay = true;
                        audio = SFX_shout1_attack;
                    }
                }
                break;
            // Unlike the enemy version, the player hit cry restarts even if it is already playing,
            // and it also cuts off both player attack shouts.
            case AudioName.SFX_shout1_beAttacked:
                isMusic = false;
                canplay = true;
                audio = SFX_shout1_beAttacked;
                StopSound(AudioName.SFX_shout2_attack);
                StopSound(AudioName.SFX_shout1_attack);
                break;
            case AudioName.SFX_shout2_attack:
                if (AssistCal.CanPlaySomeSound())
                {
                    isMusic = false;
                    if (!SFX_shout2_attack.isPlaying)
                    {
                        canplay = true;
                        audio = SFX_shout2_attack;
                    }
                }
                break;
            case AudioName.SFX_shout2_beAttacked:
                isMusic = false;
                canplay = true;
                audio = SFX_shout2_beAttacked;
                StopSound(AudioName.SFX_shout2_attack);
                StopSound(AudioName.SFX_shout1_attack);
                break;
            case AudioName.SFX_stab:
                if (AssistCal.CanPlaySomeSound())
                {
                    isMusic = false;
                    canplay = true;
                    audio = SFX_stab;

                }
                break;
            case AudioName.SFX_superHit:
                isMusic = false;
                canplay = true;
                audio = SFX_superHit;

                break;
            case AudioName.SFX_sword_confrontation:
                isMusic = false;
                canplay = true;
                audio = SFX_sword_confrontation;

                break;
            case AudioName.SFX_task_finish:
                isMusic = false;
                canplay = true;
                audio = SFX_task_finish;

                break;
            case AudioName.SFX_task_rewardClaim:
                isMusic = false;
                canplay = true;
                audio = SFX_task_rewardClaim;

                break;
            case AudioName.SFX_walk_left:
                isMusic = false;
                canplay = true;
                audio = SFX_walk_left;

                break;
            case AudioName.SFX_walk_right:
                isMusic = false;
                canplay = true;
                audio = SFX_walk_right;

                break;
            case AudioName.SFX_win:
                isMusic = false;
                canplay = true;
                audio = SFX_win;

                break;
            #endregion
        }
        // audio is null when the name matches no case or the inspector slot is empty, and then
        // nothing is played.
        if (canplay && audio != null)
        {
            //add Loop audio
            if (audio.loop)
            {
                // Looping sources are tracked before the level check. A music loop requested while
                // music is set to 0 is therefore still listed, and SetCurrentMusicVolume can start
                // it later.
                addToLooplist(audio, isMusic);
            }
            //get the volume
            int isOpen = 50;
            if (isMusic)
            {
                // The saved setting is a percentage, so for example 75 gives a volume of 0.75.
                isOpen = GameDataSave.ReadIsMusicOn();
                if (isOpen > 0)
                {
                    audio.volume = isOpen / 100.0f;
                    audio.Play();
                }
                else
                {
                    // At 0 the music is stopped and silenced. This also keeps it below the 0.02
                    // threshold used by TurnOnMusic, PauseMusic and ResumeMusic, so they leave it
                    // off.
                    audio.volume = 0;
                    audio.Stop();
                }
            }
            else
            {
                // For effects, a setting of 0 just skips playback. The source is not stopped, and
                // its earlier volume stays in place.
                isOpen = GameDataSave.ReadIsSFXOn();
                if (isOpen > 0)
                {
                    audio.volume = isOpen / 100.0f;
                    audio.Play();
                }
            }
        }
    }

    /// <summary>
    /// Stops one music track, or the sword_confrontation effect, after first removing it from its
    /// tracking list so later volume changes or regained focus do not start it again. Other names
    /// do nothing.
    /// </summary>
    public void StopMusic(AudioName soundType)
    {
        switch (soundType)
        {
            #region 关卡音乐
            case AudioName.Music_background_arena:
                removeFromLoopList(Music_background_arena, true);
                Music_background_arena.Stop();
                break;
            case AudioName.Music_background_boss:
                removeFromLoopList(Music_background_boss, true);
                Music_background_boss.Stop();

                break;
            case AudioName.Music_background_camp:
                removeFromLoopList(Music_background_camp, true);
                Music_background_camp.Stop();

                break;
            case AudioName.Music_background_castle:
                removeFromLoopList(Music_background_castle, true);
                Music_background_castle.Stop();

                break;
            case AudioName.Music_background_menu:
                removeFromLoopList(Music_background_menu, true);
                Music_background_menu.Stop();

                break;
            case AudioName.Music_background_prepareBattle:
                removeFromLoopList(Music_background_prepareBattle, true);
                Music_background_prepareBattle.Stop();

                break;
            case AudioName.SFX_sword_confrontation:
                removeFromLoopList(SFX_sword_confrontation, false);
                SFX_sword_confrontation.Stop();

                break;
            #endregion
        }



    }
    /// <summary>
    /// Stops the mapped source but leaves the tracking lists alone, so a looping source stopped
    /// here can still be started again by TurnOnMusic, TurnOnEffect or ResumeMusic.
    /// </summary>
    public void StopSound(AudioName soundType)
    {
        var audio = GetAudioSource(soundType);
        audio.Stop();
    }
    /// <summary>
    /// Stops the six music tracks and sword_confrontation, skipping empty slots, then clears both
    /// lists. Other effects that are still playing keep playing but are no longer tracked.
    /// </summary>
    public void StopAllSounds()
    {
        #region 关卡音乐
        if (Music_background_arena != null)
            Music_background_arena.Stop();
        if (Music_background_boss != null)
            Music_background_boss.Stop();
        if (Music_background_camp != null)
            Music_background_camp.Stop();
        if (Music_background_castle != null)
            Music_background_castle.Stop();
        if (Music_background_menu != null)
            Music_background_menu.Stop();
        if (Music_background_prepareBattle != null)
            Music_background_prepareBattle.Stop();
        #endregion
        if (SFX_sword_confrontation != null)
            SFX_sword_confrontation.Stop();
        currentLoopAudioList_Music.Clear();
        currentLoopAudioList_Effect.Clear();
    }

    /// <summary>
    /// Compares with the saved value so an unchanged level causes no work. Otherwise it applies the
    /// new level to tracked music first, then saves it for later PlaySound calls.
    /// </summary>
    public void SetCurrentMusicVolume(int volume)
    {
        var oldVolume = GameDataSave.ReadIsMusicOn();
        if (volume != oldVolume)
        {
            SetPlayingMusicVolume(volume);
            GameDataSave.SaveIsMusicOn(volume);
        }



    }
    /// <summary>
    /// Walks the tracked music. A value of 0 stops and silences each track. Any other value sets
    /// volume to value/100 and starts tracks that are not playing, so raising the level from 0 to
    /// 40 starts a stopped track at 0.4.
    /// </summary>
    private void SetPlayingMusicVolume(int volume)
    {
        for (int i = 0; i < currentLoopAudioList_Music.Count; i++)
        {
            if (volume == 0)
            {
                currentLoopAudioList_Music[i].volume = 0.0f;
                currentLoopAudioList_Music[i].Stop();
            }
            else
            {
                if (!currentLoopAudioList_Music[i].isPlaying)
                {
                    currentLoopAudioList_Music[i].volume = volume / 100.0f;
                    currentLoopAudioList_Music[i].Play();
                }
                else
                {
                    currentLoopAudioList_Music[i].volume = volume / 100.0f;
                }
            }
        }

    }

    /// <summary>
    /// Only saves the new effect level. Effects already playing keep their volume until their next
    /// PlaySound.
    /// </summary>
    public void SetCurrentSFXVolume(int volume)
    {
        var oldVolume = GameDataSave.ReadIsSFXOn();
        if (volume != oldVolume)
        {
            GameDataSave.SaveIsSFXOn(volume);
        }
    }



    /// <summary>
    /// A plain name-to-source lookup with no gating or volume handling. Names missing from the
    /// switch return null.
    /// </summary>
    public AudioSource GetAudioSource(AudioName soundType)
    {
        AudioSource audio = null;
        switch (soundType)
        {
            #region 关卡音乐
            case AudioName.Music_background_arena:
                audio = Music_background_arena;
                break;
            case AudioName.Music_background_boss:
                audio = Music_background_boss;
                break;
            case AudioName.Music_background_camp:
                audio = Music_background_camp;
                break;
            case AudioName.Music_background_castle:
                audio = Music_background_castle;
                break;
            case AudioName.Music_background_menu:
                audio = Music_background_menu;
                break;
            case AudioName.Music_background_prepareBattle:
                audio = Music_background_prepareBattle;
                break;
            #endregion
            #region try for short music
            case AudioName.SFX_achi_finish:
                audio = SFX_achi_finish;
                break;

            case AudioName.SFX_achi_rewardClaim:
                audio = SFX_achi_rewardClaim;

                break;
            case AudioName.SFX_block:
                audio = SFX_block;

                break;
            case AudioName.SFX_button_click:
                audio = SFX_button_click;

                break;
            case AudioName.SFX_chop_heavy:
                audio = SFX_chop_heavy;

                break;
            case AudioName.SFX_chop_light:
                audio = SFX_chop_light;

                break;
            case AudioName.SFX_diamond_add:
                audio = SFX_diamond_add;

                break;
            case AudioName.SFX_enemyShout1_attack:
                audio = SFX_enemyShout1_attack;

                break;
            case AudioName.SFX_enemyShout1_beAttacked:
                audio = SFX_enemyShout1_beAttacked;

                break;
            case AudioName.SFX_enemyShout2_attack:
                audio = SFX_enemyShout2_attack;

                break;
            case AudioName.SFX_enemyShout2_beAttacked:
                audio = SFX_enemyShout2_beAttacked;

                break;
            case AudioName.SFX_equip_equipment:
                audio = SFX_equip_equipment;

                break;
            case AudioName.SFX_equip_gem:
                audio = SFX_equip_gem;

                break;
            case AudioName.SFX_fail:
                audio = SFX_fail;

                break;
            case AudioName.SFX_fell:
                audio = SFX_fell;

                break;
            case AudioName.SFX_gem_beginFuse:
                audio = SFX_gem_beginFuse;

                break;
            case AudioName.SFX_gem_normalFinish:
                audio = SFX_gem_normalFinish;

                break;
            case AudioName.SFX_gem_rareFinish:
                audio = SFX_gem_rareFinish;

                break;
            case AudioName.SFX_gold_add:
                audio = SFX_gold_add;

                break;
            case AudioName.SFX_kick:
                audio = SFX_kick;

                break;
            case AudioName.SFX_knock_armor:
                audio = SFX_knock_armor;

                break;
            case AudioName.SFX_knock_shield:
                audio = SFX_knock_shield;

                break;
            case AudioName.SFX_level_up:
                audio = SFX_level_up;

                break;
            case AudioName.SFX_parry:
                audio = SFX_parry;

                break;
            case AudioName.SFX_potion_drink:
                audio = SFX_potion_drink;

                break;
            case AudioName.SFX_purchase_item:
                audio = SFX_purchase_item;

                break;
            case AudioName.SFX_revival:
                audio = SFX_revival;

                break;
            case AudioName.SFX_scratch:
                audio = SFX_scratch;

                break;
            case AudioName.SFX_shield_attack:
                audio = SFX_shield_attack;

                break;
            case AudioName.SFX_shield_broke:
                audio = SFX_shield_broke;

                break;
            case AudioName.SFX_shout1_attack:
                audio = SFX_shout1_attack;

                break;
            case AudioName.SFX_shout1_beAttacked:
                audio = SFX_shout1_beAttacked;

                break;
            case AudioName.SFX_shout2_attack:
                audio = SFX_shout2_attack;

                break;
            case AudioName.SFX_shout2_beAttacked:
                audio = SFX_shout2_beAttacked;

                break;
            case AudioName.SFX_stab:
                audio = SFX_stab;

                break;
            case AudioName.SFX_superHit:
                audio = SFX_superHit;

                break;
            case AudioName.SFX_sword_confrontation:
                audio = SFX_sword_confrontation;

                break;
            case AudioName.SFX_task_finish:
                audio = SFX_task_finish;

                break;
            case AudioName.SFX_task_rewardClaim:
                audio = SFX_task_rewardClaim;

                break;
            case AudioName.SFX_walk_left:
                audio = SFX_walk_left;

                break;
            case AudioName.SFX_walk_right:
                audio = SFX_walk_right;

                break;
            case AudioName.SFX_win:
                audio = SFX_win;

                break;
            #endregion
        }
        return audio;
    }
    //play a sound starting from a specific time
    public void PlaySound(AudioName soundType, float time)
    {
        // Plays from an offset in seconds. The matching attack shouts are stopped here before
        // PlaySound runs, just as PlaySound does for the hit cries.
        if (soundType == AudioName.SFX_shout1_beAttacked || soundType == AudioName.SFX_shout2_beAttacked)
        {
            StopSound(AudioName.SFX_shout2_attack);
            StopSound(AudioName.SFX_shout1_attack);
        }
        else if (soundType == AudioName.SFX_enemyShout1_beAttacked || soundType == AudioName.SFX_enemyShout2_beAttacked)
        {
            StopSound(AudioName.SFX_enemyShout1_attack);
            StopSound(AudioName.SFX_enemyShout2_attack);
        }

        switch (soundType)
        {
            case AudioName.SFX_scratch:
            case AudioName.SFX_shield_attack:
            case AudioName.SFX_shout1_attack:
            case AudioName.SFX_shout2_attack:
            case AudioName.SFX_stab:
            case AudioName.SFX_chop_heavy:
            case AudioName.SFX_chop_light:
            case AudioName.SFX_enemyShout1_attack:
            case AudioName.SFX_enemyShout2_attack:
            case AudioName.SFX_kick:
                // Combat sounds are checked against AssistCal.CanPlaySomeSound here as well, so
                // their offset is only applied when that check passes.
                if (AssistCal.CanPlaySomeSound())
                {
                    PlaySound(soundType);
                    // time is set after Play to move playback to the offset. For example, 0.3
                    // skips the first 0.3 seconds of the clip.
                    GetAudioSource(soundType).time = time;
                }
                break;
            default:
                PlaySound(soundType);
                GetAudioSource(soundType).time = time;
                break;
        }
    }
    /// <summary>
    /// Schedules a sound to start after delayTime seconds. Only the saved effect setting is
    /// checked. The source's current volume is used as it is, and looping sources are not tracked.
    /// </summary>
    public void PlaySoundDelay(AudioName soundType, float delayTime)
    {
        switch (soundType)
        {
            case AudioName.SFX_chop_heavy:
            case AudioName.SFX_chop_light:
            case AudioName.SFX_enemyShout1_attack:
            case AudioName.SFX_enemyShout2_attack:
            case AudioName.SFX_shout1_attack:
            case AudioName.SFX_shout2_attack:
                if (!AssistCal.CanPlaySomeSound()) return;
                break;
        }
        int isOpen = GameDataSave.ReadIsSFXOn();
        if (isOpen > 0)
        {
            AudioSource audio = GetAudioSource(soundType);
            // Play(ulong) takes the delay in samples at 44.1 kHz, so 0.5 seconds becomes 22050
            // samples.
            ulong delaySample = (ulong)(delayTime * 44100);
            audio.Play(delaySample);
        }
    }


    /// <summary>
    /// Stops every tracked music source but keeps it tracked, so TurnOnMusic can start it again.
    /// </summary>
    public void TurnOffMusic()
    {
        foreach (AudioSource audio in currentLoopAudioList_Music)
        {
            audio.Stop();
        }
    }
    /// <summary>
    /// Plays tracked music whose volume is at least 0.02. Tracks silenced by a 0 setting stay off,
    /// and so do tracks at a setting of 1, since 1/100 is only 0.01.
    /// </summary>
    public void TurnOnMusic()
    {
        foreach (AudioSource audio in currentLoopAudioList_Music)
        {
            if (audio.volume >= 0.02f)
            {
                audio.Play();
            }
        }
    }
    public void TurnOffEffect()
    {
        foreach (AudioSource audio in currentLoopAudioList_Effect)
        {
            audio.Stop();
        }
    }
    /// <summary>
    /// Plays every tracked looping effect without any volume or setting check.
    /// </summary>
    public void TurnOnEffect()
    {
        foreach (AudioSource audio in currentLoopAudioList_Effect)
        {
            audio.Play();
        }
    }

    /// <summary>
    /// Pauses tracked music and effects, skipping sources with volume below 0.02, which were
    /// already stopped or silenced.
    /// </summary>
    public void PauseMusic()
    {
        foreach (AudioSource audio in currentLoopAudioList_Music)
        {
            if (audio.volume >= 0.02f)
            {
                audio.Pause();
            }
        }
        foreach (AudioSource audio in currentLoopAudioList_Effect)
        {
            if (audio.volume >= 0.02f)
            {
                audio.Pause();
            }
        }
    }

    public void ResumeMusic()
    {
        foreach (AudioSource audio in currentLoopAudioList_Music)
        {
            if (audio.volume >= 0.02f)
            {
                audio.Play();

            }
        }
        foreach (AudioSource audio in currentLoopAudioList_Effect)
        {
            // Effects must also pass the saved effect setting, because SetCurrentSFXVolume never
            // changes a tracked source's volume.
            if (audio.volume >= 0.02f && GameDataSave.ReadIsSFXOn() > 0)
            {
                audio.Play();

            }
        }
    }
    /// <summary>
    /// Adds a source to the music or effect list only once, so repeated PlaySound calls do not
    /// duplicate it.
    /// </summary>
    private void addToLooplist(AudioSource audio, bool isMusic)
    {
        if (isMusic)
        {

            if (!currentLoopAudioList_Music.Contains(audio))
            {
                currentLoopAudioList_Music.Add(audio);
            }
        }
        else
        {
            if (!currentLoopAudioList_Effect.Contains(audio))
            {
                currentLoopAudioList_Effect.Add(audio);
            }
        }
    }
    private void removeFromLoopList(AudioSource audio, bool isMusic)
    {
        if (isMusic)
        {
            if (currentLoopAudioList_Music.Contains(audio))
            {
                currentLoopAudioList_Music.Remove(audio);
            }
        }
        else
        {
            if (currentLoopAudioList_Effect.Contains(audio))
            {
                currentLoopAudioList_Effect.Remove(audio);
            }
        }
    }
    /// <summary>
    /// Losing focus stops tracked music, and regaining focus plays it again. Effects are left
    /// alone.
    /// </summary>
    void OnApplicationFocus(bool focusStatus)
    {
        if (focusStatus)
        {
            TurnOnMusic();
        }
        else
        {
            TurnOffMusic();
        }

    }
}
