/*
 * Wraps an XACT audio engine, wave bank and sound bank, and plays named cues from the sound bank
 * for sound effects and stage background music. Callers first supply the engine and banks, through
 * the path constructor or SetAudioBase, and an initial cue per sound through the SetCue methods.
 * Most Play methods then check their stored cue and only fetch and play a fresh cue by name once
 * the old one has stopped, so repeated calls do not stack copies. BGMStagePlay reads player and
 * map flags to pick one of three background tracks and stops the other two, while BGMStageStop
 * silences all three. Dispose releases the banks and engine held in the shared fields.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;


namespace WindowsGame1
{
    /// <summary>
    /// Every public int method returns the constant 1 whatever happens, so callers cannot learn
    /// anything from the return value.
    /// </summary>
    class AudioBase
    {
        /// <summary>
        /// These three are either built by the path constructor or handed in by SetAudioBase, and
        /// Dispose releases all three.
        /// </summary>
        AudioEngine audioEngine;
        SoundBank soundBank;
        WaveBank waveBank;

        /// <summary>
        /// There is one field per sound, holding the latest Cue for it. The matching Play method
        /// replaces the field with a new instance each time it restarts the sound. The field must
        /// already be non-null, set through its SetCue method, before the first Play call reads
        /// IsStopped on it.
        /// </summary>
        Cue cueAttack;
        Cue cueBrake;
        Cue cueField;
        Cue cueWarning;
        Cue cueBoss;
        Cue cueMuteki;
        Cue cueClear;
        Cue cueItemGet;
        Cue cueKote;
        Cue cueMiss;
        Cue cueDamage;
        Cue cueMushi1;
        Cue cueMushi2;
        Cue cuePiyo1;
        Cue cuePiyo2;
        Cue cueBird1;
        Cue cueBird2;
        Cue cueBird3;
        Cue cueCrow1;
        Cue cueCrow2;
        Cue cueSuzume1;
        Cue cueSuzume2;
        Cue cuePingpong;
        Cue cueKikiki1;
        Cue cueKikiki2;
        Cue cueDamage2;
        Cue cueKokoko;
        Cue cueRenew;

        /// <summary>
        /// These hold the cues for the sound-bank names that start with v, and they follow the same
        /// replace-when-stopped pattern as the fields above.
        /// </summary>
        Cue cueVatata;
        Cue cueVbossda;
        Cue cueVclear;
        Cue cueVdossun;
        Cue cueVgameove;
        Cue cueVgamesta;
        Cue cueVikkuzo;
        Cue cueVita;
        Cue cueVkkya;
        Cue cueVtaoshi;
        Cue cueVyarare;

        /// <summary>
        /// The PlayStop methods change this category's volume, and only SetAudioBase assigns it.
        /// </summary>
        AudioCategory audioCategory;

        /// <summary>
        /// Leaves every field null, so SetAudioBase and the SetCue methods must run before any
        /// Play, PlayStop or BGM method is called.
        /// </summary>
        public AudioBase()
        { 
        }

        /// <summary>
        /// The engine is built first because the wave bank and sound bank constructors both take
        /// it. audioCategory is not assigned here, so SetAudioBase still has to run before the
        /// PlayStop methods.
        /// </summary>
        public AudioBase(string audioPath, string wavePath, string soundPath)
        {
            audioEngine = new AudioEngine(audioPath);
            waveBank = new WaveBank(audioEngine, wavePath);
            soundBank = new SoundBank(audioEngine, soundPath);
        }

        /// <summary>
        /// Replaces all three references with objects passed in by the caller. Any engine or banks
        /// held before are dropped, and a later Dispose on this object releases the caller's
        /// objects.
        /// </summary>
        public int SetAudioBase(AudioEngine iaudioEngine, WaveBank iwaveBank, SoundBank isoundBank)
        {
            // These assignments must come before the category lookup below. There, AudioEngine
            // names this class's property, which returns the field set here rather than the type.
            audioEngine = iaudioEngine;
            waveBank = iwaveBank;
            soundBank = isoundBank;

            // 分類1:カテゴリー
            //   一般的な音量を調整する場合に
            audioCategory = AudioEngine.GetCategory("Default");
            // The category starts at 1.0. The PlayStop methods later raise it to 2.0, and no
            // method here lowers it again.
            audioCategory.SetVolume(1.0f);

            return 1;
        }

        /// <summary>
        /// Each SetCue method only stores the given cue. The stored cue matters only until its Play
        /// method finds it stopped and swaps in a new one from the sound bank.
        /// </summary>
        public int SetCueAttack(Cue icue)
        {
            cueAttack = icue;
            return 1;
        }
        public int SetCueBrake(Cue icue)
        {
            cueBrake = icue;
            return 1;
        }
        public int SetCueField(Cue icue)
        {
            cueField = icue;
            return 1;
        }
        public int SetCueWarning(Cue icue)
        {
            cueWarning = icue;
            return 1;
        }
        public int SetCueBoss(Cue icue)
        {
            cueBoss = icue;
            return 1;
        }
        public int SetCueMuteki(Cue icue)
        {
            cueMuteki = icue;
            return 1;
        }
        public int SetCueClear(Cue icue)
        {
            cueClear = icue;
            return 1;
        }
        public int SetCueItemGet(Cue icue)
        {
            cueItemGet = icue;
            return 1;
        }
        public int SetCueKote(Cue icue)
        {
            cueKote = icue;
            return 1;
        }
        public int SetCueMiss(Cue icue)
        {
            cueMiss = icue;
            return 1;
        }
        public int SetCueDamage(Cue icue)
        {
            cueDamage = icue;
            return 1;
        }
        public int SetCueMushi1(Cue icue)
        {
            cueMushi1 = icue;
            return 1;
        }
        public int SetCueMushi2(Cue icue)
        {
            cueMushi2 = icue;
            return 1;
        }
        public int SetCuePiyo1(Cue icue)
        {
            cuePiyo1 = icue;
            return 1;
        }
        public int SetCuePiyo2(Cue icue)
        {
            cuePiyo2 = icue;
            return 1;
        }
        public int SetCueBird1(Cue icue)
        {
            cueBird1 = icue;
            return 1;
        }
        public int SetCueBird2(Cue icue)
        {
            cueBird2 = icue;
            return 1;
        }
        public int SetCueBird3(Cue icue)
        {
            cueBird3 = icue;
            return 1;
        }
        public int SetCueCrow1(Cue icue)
        {
            cueCrow1 = icue;
            return 1;
        }
        public int SetCueCrow2(Cue icue)
        {
            cueCrow2 = icue;
            return 1;
        }
        public int SetCueSuzume1(Cue icue)
        {
            cueSuzume1 = icue;
            return 1;
        }
        public int SetCueSuzume2(Cue icue)
        {
            cueSuzume2 = icue;
            return 1;
        }
        public int SetCuePingpong(Cue icue)
        {
            cuePingpong = icue;
            return 1;
        }
        public int SetCueKikiki1(Cue icue)
        {
            cueKikiki1 = icue;
            return 1;
        }
        public int SetCueKikiki2(Cue icue)
        {
            cueKikiki2 = icue;
            return 1;
        }
        public int SetCueDamage2(Cue icue)
        {
            cueDamage2 = icue;
            return 1;
        }
          public int SetCueKokoko(Cue ikokoko)
        {
            cueKokoko = ikokoko;
            return 1;
        }
        public int SetCueRenew(Cue irenew)
        {
            cueRenew = irenew;
            return 1;
        }

        public int SetCueVatata(Cue ivatata)
        {
            cueVatata = ivatata;
            return 1;
        }
        public int SetCueVbossda(Cue ivbossda)
        {
            cueVbossda = ivbossda;
            return 1;
        }
        public int SetCueVclear(Cue ivclear)
        {
            cueVclear = ivclear;
            return 1;
        }
        public int SetCueVdossun(Cue ivdossun)
        {
            cueVdossun = ivdossun;
            return 1;
        }
        public int SetCueVgameove(Cue ivgameove)
        {
            cueVgameove = ivgameove;
            return 1;
        }
        public int SetCueVgamesta(Cue ivgamesta)
        {
            cueVgamesta = ivgamesta;
            return 1;
        }
        public int SetCueVikkuzo(Cue ivikkuzo)
        {
            cueVikkuzo = ivikkuzo;
            return 1;
        }
        public int SetCueVita(Cue ivita)
        {
            cueVita = ivita;
            return 1;
        }
        public int SetCueVkkya(Cue ivkkya)
        {
            cueVkkya = ivkkya;
            return 1;
        }
        public int SetCueVtaoshi(Cue ivtaoshi)
        {
            cueVtaoshi = ivtaoshi;
            return 1;
        }
        public int SetCueVyarare(Cue ivyarare)
        {
            cueVyarare = ivyarare;
            return 1;
        }

        /// <summary>
        /// Plays only when the previous cue has finished or been stopped. A stopped XACT cue cannot
        /// be played again, so a new instance is fetched by name and replaces the field. While the
        /// old cue is still running the call does nothing, so calling it every frame neither
        /// restarts nor layers the sound.
        /// </summary>
        public int PlayAttack()
        {
            if (cueAttack.IsStopped == true)
            {
                cueAttack = soundBank.GetCue("attack");
                cueAttack.Play();
            }

            return 1;
        }

        public int PlayBrake()
        {
            if (cueBrake.IsStopped == true)
            {
                // The pitch variable has to be set on each new instance, because a fresh cue from
                // GetCue does not carry settings made on the earlier one.
                cueBrake = soundBank.GetCue("brake");
                cueBrake.SetVariable("Pitch", -8.0f);//Pitchは-0.0fが標準。
                cueBrake.Play();
            }

            return 1;
        }

        /// <summary>
        /// BGMStagePlay calls this repeatedly. If the field track ends on its own, the next call
        /// finds it stopped and starts it again, so the track keeps repeating while the condition
        /// holds.
        /// </summary>
        public int PlayField()
        {
            if (cueField.IsStopped == true)
            {
                cueField = soundBank.GetCue("field");
                cueField.Play();
            }

            return 1;
        }

        public int PlayWarning()
        {
            if (cueWarning.IsStopped == true)
            {
                cueWarning = soundBank.GetCue("warning");
                cueWarning.Play();
            }

            return 1;
        }

        public int PlayBoss()
        {
            if (cueBoss.IsStopped == true)
            {
                cueBoss = soundBank.GetCue("boss");
                cueBoss.Play();
            }

            return 1;
        }

        public int PlayMuteki()
        {
            if (cueMuteki.IsStopped == true)
            {
                cueMuteki = soundBank.GetCue("muteki");
                cueMuteki.Play();
            }

            return 1;
        }

        public int PlayClear()
        {
            if (cueClear.IsStopped == true)
            {
                cueClear = soundBank.GetCue("clear");
                cueClear.Play();
            }

            return 1;
        }

        /// <summary>
        /// Unlike the other Play methods, this one never checks the previous cue. Each call starts
        /// another instance, so rapid calls overlap, and the stored field is simply overwritten.
        /// </summary>
        public int PlayItemGet()
        {
            cueItemGet = soundBank.GetCue("itemget");
            cueItemGet.Play();

            return 1;
        }

        public int PlayKote()
        {
            if (cueKote.IsStopped == true)
            {
                cueKote = soundBank.GetCue("kote");
                cueKote.Play();
            }

            return 1;
        }

        public int PlayMiss()
        {
            if (cueMiss.IsStopped == true)
            {
                cueMiss = soundBank.GetCue("miss");
                cueMiss.Play();
            }

            return 1;
        }

        public int PlayDamage()
        {
            if (cueDamage.IsStopped == true)
            {
                cueDamage = soundBank.GetCue("damage");
                cueDamage.Play();
            }

            return 1;
        }

        public int PlayMushi1()
        {
            if (cueMushi1.IsStopped == true)
            {
                cueMushi1 = soundBank.GetCue("mushi1");
                cueMushi1.Play();
            }

            return 1;
        }

        public int PlayMushi2()
        {
            if (cueMushi2.IsStopped == true)
            {
                cueMushi2 = soundBank.GetCue("mushi2");
                cueMushi2.Play();
            }

            return 1;
        }

        public int PlayPiyo1()
        {
            if (cuePiyo1.IsStopped == true)
            {
                cuePiyo1 = soundBank.GetCue("piyo1");
                cuePiyo1.Play();
            }

            return 1;
        }

        public int PlayPiyo2()
        {
            if (cuePiyo2.IsStopped == true)
            {
                cuePiyo2 = soundBank.GetCue("piyo2");
                cuePiyo2.Play();
            }

            return 1;
        }

        public int PlayBird1()
        {
            if (cueBird1.IsStopped == true)
            {
                cueBird1 = soundBank.GetCue("bird1");
                cueBird1.Play();
            }

            return 1;
        }
        public int PlayBird2()
        {
            if (cueBird2.IsStopped == true)
            {
                cueBird2 = soundBank.GetCue("bird2");
                cueBird2.Play();
            }

            return 1;
        }
        public int PlayBird3()
        {
            if (cueBird3.IsStopped == true)
            {
                cueBird3 = soundBank.GetCue("bird3");
                cueBird3.Play();
            }

            return 1;
        }

        public int PlayCrow1()
        {
            if (cueCrow1.IsStopped == true)
            {
                cueCrow1 = soundBank.GetCue("crow1");
                cueCrow1.Play();
            }

            return 1;
        }

        public int PlayCrow2()
        {
            if (cueCrow2.IsStopped == true)
            {
                cueCrow2 = soundBank.GetCue("crow2");
                cueCrow2.Play();
            }

            return 1;
        }

        public int PlaySuzume1()
        {
            if (cueSuzume1.IsStopped == true)
            {
                cueSuzume1 = soundBank.GetCue("suzume1");
                cueSuzume1.Play();
            }

            return 1;
        }
        public int PlaySuzume2()
        {
            if (cueSuzume2.IsStopped == true)
            {
                cueSuzume2 = soundBank.GetCue("suzume2");
                cueSuzume2.Play();
            }

            return 1;
        }

        public int PlayPingpong()
        {
            if (cuePingpong.IsStopped == true)
            {
                cuePingpong = soundBank.GetCue("pingpong");
                cuePingpong.Play();
            }

            return 1;
        }

        public int PlayKikiki1()
        {
            if (cueKikiki1.IsStopped == true)
            {
                cueKikiki1 = soundBank.GetCue("kikiki1");
                cueKikiki1.Play();
            }

            return 1;
        }

        public int PlayKikiki2()
        {
            if (cueKikiki2.IsStopped == true)
            {
                cueKikiki2 = soundBank.GetCue("kikiki2");
                cueKikiki2.Play();
            }

            return 1;
        }

        public int PlayDamage2()
        {
            if (cueDamage2.IsStopped == true)
            {
                cueDamage2 = soundBank.GetCue("damage2");
                cueDamage2.Play();
            }

            return 1;
        }


 
       public int PlayKokoko()
        {
            if (cueKokoko.IsStopped == true)
            {
                cueKokoko = soundBank.GetCue("kokoko");
                cueKokoko.Play();
            }

            return 1;
        }


        public int PlayRenew()
        {
            if (cueRenew.IsStopped == true)
            {
                cueRenew = soundBank.GetCue("renew");
                cueRenew.Play();
            }

            return 1;
        }


        /// <summary>
        /// Same stop check and refetch as the methods above, using the cue name vatata.
        /// </summary>
        public int PlayVatata()
        {
            if (cueVatata.IsStopped == true)
            {
                cueVatata = soundBank.GetCue("vatata");
                cueVatata.Play();
            }

            return 1;
        }

        public int PlayVbossda()
        {
            if (cueVbossda.IsStopped == true)
            {
                cueVbossda = soundBank.GetCue("vbossda");
                cueVbossda.Play();
            }

            return 1;
        }


        public int PlayVclear()
        {
            if (cueVclear.IsStopped == true)
            {
                cueVclear = soundBank.GetCue("vclear");
                cueVclear.Play();
            }

            return 1;
        }

        public int PlayVdossun()
        {
            if (cueVdossun.IsStopped == true)
            {
                cueVdossun = soundBank.GetCue("vdossun");
                cueVdossun.Play();
            }

            return 1;
        }
        public int PlayVgameove()
        {
            if (cueVgameove.IsStopped == true)
            {
                cueVgameove = soundBank.GetCue("vgameove");
                cueVgameove.Play();
            }

            return 1;
        }

        public int PlayVgamesta()
        {
            if (cueVgamesta.IsStopped == true)
            {
                cueVgamesta = soundBank.GetCue("vgamesta");
                cueVgamesta.Play();
            }

            return 1;
        }
        public int PlayVikkuzo()
        {
            if (cueVikkuzo.IsStopped == true)
            {
                cueVikkuzo = soundBank.GetCue("vikkuzo");
                cueVikkuzo.Play();
            }

            return 1;
        }

        public int PlayVita()
        {
            if (cueVita.IsStopped == true)
            {
                cueVita = soundBank.GetCue("vita");
                cueVita.Play();
            }

            return 1;
        }

        public int PlayVkkya()
        {
            if (cueVkkya.IsStopped == true)
            {
                cueVkkya = soundBank.GetCue("vkkya");
                cueVkkya.Play();
            }

            return 1;
        }

        public int PlayVtaoshi()
        {
            if (cueVtaoshi.IsStopped == true)
            {
                cueVtaoshi = soundBank.GetCue("vtaoshi");
                cueVtaoshi.Play();
            }

            return 1;
        }

        public int PlayVyarare()
        {
            if (cueVyarare.IsStopped == true)
            {
                cueVyarare = soundBank.GetCue("vyarare");
                cueVyarare.Play();
            }

            return 1;

        }

        /// <summary>
        /// Sets the category volume to 2.0 on every call, even when the field track is not playing,
        /// and then stops the field cue if it is running. AsAuthored lets the stop follow the sound
        /// bank's authored behaviour rather than cutting off at once.
        /// </summary>
        public int PlayStopField()
        {
            audioCategory.SetVolume(2.0f);

            // IsPlaying guards the stop so a cue that has already ended is left alone. cueField
            // must still be non-null here.
            if (cueField.IsPlaying == true)
            {
                cueField.Stop(AudioStopOptions.AsAuthored);
            }

            return 1;
        }

        /// <summary>
        /// Same steps as PlayStopField, applied to the boss cue, and it also sets the category
        /// volume to 2.0.
        /// </summary>
        public int PlayStopBoss()
        {
            audioCategory.SetVolume(2.0f);

            if (cueBoss.IsPlaying == true)
            {
                cueBoss.Stop(AudioStopOptions.AsAuthored);
            }

            return 1;
        }

        /// <summary>
        /// Same steps as PlayStopField, applied to the muteki cue.
        /// </summary>
        public int PlayStopMuteki()
        {
            audioCategory.SetVolume(2.0f);

            if (cueMuteki.IsPlaying == true)
            {
                cueMuteki.Stop(AudioStopOptions.AsAuthored);
            }

            return 1;
        }

        /// <summary>
        /// Chooses one condition code from the player and map flags, where later checks override
        /// earlier ones. The switch then plays that track and stops the rest, so the result depends
        /// on the current flags and not on earlier calls.
        /// </summary>
        public int BGMStagePlay(Player playerObj, MapRead mapObj)
        {
            int condition = 0;

            //無敵判定
            if (playerObj.getMutekiFlag() == 2)
            {
                // Only the value 2 selects this track. Any other flag value leaves condition at 0,
                // which plays the field track.
                condition = 2;
            }


            //ボス判定
            if (mapObj.GetCloseFlag() == 1 && mapObj.GetOpenFlag() == 0)
            {
                // Checked after the flag above, so it overrides it. For example, with mutekiFlag
                // 2, close flag 1 and open flag 0, condition ends as 1 and the boss track plays.
                condition = 1;
            }

            if (playerObj.getStageClear_flag() == 1)
            {
                // Checked last, so stage clear overrides both earlier checks. The value 99 has no
                // case of its own, falls to default and stops all three tracks.
                condition = 99;
            }

            //BGM再生
            switch (condition)
            {
                // Each case starts one track and stops the other two. Play methods only restart
                // stopped cues and the stops only act on playing cues, so repeated calls with the
                // same condition leave the chosen track running untouched. Every case calls at
                // least two PlayStop methods, so the category volume is 2.0 after any call.
                case 0:
                    PlayField();
                    PlayStopBoss();
                    PlayStopMuteki();
                    break;

                case 1:
                    PlayStopField();
                    PlayBoss();
                    PlayStopMuteki();
                    break;

                case 2:
                    PlayStopField();
                    PlayStopBoss();
                    PlayMuteki();
                    break;

                default:
                    PlayStopField();
                    PlayStopBoss();
                    PlayStopMuteki();
                    break;
            }

            return 1;
        }
        /// <summary>
        /// Stops all three background tracks and, through the PlayStop methods, sets the category
        /// volume to 2.0. The three cues and the category must already be set.
        /// </summary>
        public int BGMStageStop()
        {
            PlayStopField();
            PlayStopBoss();
            PlayStopMuteki();
            return 1;
        }

        /// <summary>
        /// Releases the sound bank and wave bank before the engine they were created on. The null
        /// checks let this run on an instance built with the empty constructor and never set up.
        /// The class declaration lists no IDisposable, so this runs only when called directly.
        /// </summary>
        public void Dispose()
        { 
            soundBank?.Dispose();
            waveBank?.Dispose();
            audioEngine?.Dispose();
        }

        /// <summary>
        /// Read-only access to the held engine. The category lookup in SetAudioBase also goes
        /// through this property.
        /// </summary>
        public AudioEngine AudioEngine
        {
            get
            {
                return audioEngine;
            }
        }

        /// <summary>
        /// Returns the held sound bank, which is null until one of the setup paths assigns it.
        /// </summary>
        public SoundBank SoundBank
        {
            get
            {
                return soundBank;
            }
        }

        public WaveBank WaveBank
        {
            get
            {
                return waveBank;
            }
        }
    }
}
