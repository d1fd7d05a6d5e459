/*
 * Plays short embedded WAV clips chosen by a numeric code, through one shared instance. Play
 * checks the sound flag in Config, maps the code to a manifest resource name in the entry
 * assembly, stores the opened stream in a shared field and starts a thread running worker. The
 * worker takes that stream atomically, plays it to the end, releases it and starts one follow-up
 * worker. That follow-up picks up any stream set in the meantime, or ends at once. Errors inside
 * the try blocks are caught and dropped without notice.
 */
using System;
using System.IO;
using System.Media;
using System.Threading;
using System.Reflection;

namespace WebBrowser
{
    public class Sound
    {
        /// <summary>
        /// Created once when the type initializes. Together with the private constructor below,
        /// GetInstance always hands back this same object, so every caller shares its stream and
        /// thread fields.
        /// </summary>
        private static Sound sound = new Sound();

        private Thread thread;
        /// <summary>
        /// Hand-off slot between Play and worker: Play writes a freshly opened stream here, and a
        /// worker empties it with Interlocked.Exchange before playing.
        /// </summary>
        private Stream stream;

        /// <summary>
        /// Clips are looked up among the manifest resources of the process's entry assembly, not of
        /// whichever assembly holds this class.
        /// </summary>
        Assembly assembly = Assembly.GetEntryAssembly();
        private Config config = Config.GetInstance();

        private Sound()
        {
        }

        public static Sound GetInstance()
        {
            return sound;
        }

        /// <summary>
        /// Maps code i to one clip and plays it on a background thread, returning before playback
        /// ends. A code with no branch below opens nothing.
        /// </summary>
        public void Play(int i)
        {
            // Only the exact string "0" mutes; any other value, null included, lets the clip play.
            // The flag is read on every call, so a value written to it later, for example by
            // SoundForm, applies to the next call.
            if ("0".Equals(this.config.sound_flg)) {
                return;
            }
            // Failures in resource lookup or in starting the thread are caught below and dropped,
            // so the caller sees silence rather than an exception.
            try
            {
                // Codes 0, 1 and 2 all open the same clip.
                if (i == 0)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.puni.wav");
                }
                else if (i == 1)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.puni.wav");
                }
                else if (i == 2)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.puni.wav");
                }
                else if (i == 3)
                {
                    // Next(2) returns 0 or 1, so each farewell clip is picked about half the time.
                    // A new Random is made on each call.
                    Random r = new Random();
                    int j = r.Next(2);
                    if (j == 0)
                    {
                        this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.seeyou.wav");
                    }
                    else
                    {
                        this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.bye.wav");
                    }
                }
                else if (i == 20)
                {
                    // DateTime.Hour runs from 0 to 23. Hours 0 to 12 give the morning clip and 13
                    // to 23 the other.
                    int h = DateTime.Now.Hour;
                    if (h >= 0 && h <= 12)
                    {
                        this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.goodmorning.wav");
                    }
                    else if (h > 12 && h <= 24)
                    {
                        this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.hello.wav");
                    }
                }
                else if (i == 30)
                {
                    // This name has no "snd." segment, unlike most others; manifest names must
                    // match exactly, so this clip must be embedded under that exact path.
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.sakusei.wav");
                }
                else if (i == 31)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.reset.wav");
                }
                else if (i == 33)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.cancel.wav");
                }
                else if (i == 101)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.hensixyuu.wav");
                }
                else if (i == 103)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.arigatougozaimasu.wav");
                }
                else if (i == 104)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.copy.wav");
                }
                else if (i == 105)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.harituke.wav");
                }
                else if (i == 106)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.rireki.wav");
                }
                else if (i == 201)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.osirasegaarimasu.wav");
                }
                else if (i == 204)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.hyouzi.wav");
                }
                else if (i == 205)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.bubu.wav");
                }
                else if (i == 206)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.modoru.wav");
                }
                else if (i == 207)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.tugie.wav");
                }
                else if (i == 208)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.sakuzixyo.wav");
                }
                else if (i == 209)
                {
                }
                else if (i == 211)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.ikuwayo.wav");
                }
                else if (i == 212)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.okiniiri.wav");
                }
                else if (i == 301)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.check.wav");
                }
                else if (i == 302)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.close.wav");
                }
                else if (i == 303)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.open.wav");
                }
                else if (i == 304)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.sansixyo.wav");
                }
                else if (i == 305)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.homepage.wav");
                }
                else if (i == 401)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.eiei.wav");
                }
                else if (i == 402)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.eitango.wav");
                }
                else if (i == 403)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.eiwa.wav");
                }
                else if (i == 404)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.waei.wav");
                }
                else if (i == 405)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.hatuon.wav");
                }
                else if (i == 407)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.ruigo.wav");
                }
                else if (i == 408)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.google.wav");
                }
                else if (i == 409)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.saisei.wav");
                }
                else if (i == 410)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.itunes.wav");
                }
                else if (i == 411)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.ok.wav");
                }
                else if (i == 412)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.tuika.wav");
                }
                else if (i == 413)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.inyou.wav");
                }
                else if (i == 414)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.okikae.wav");
                }
                else if (i == 415)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.kensaku.wav");
                }
                else if (i == 416)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.hozon.wav");
                }
                else if (i == 417)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.sakusei.wav");
                }
                else if (i == 418)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.hukugen.wav");
                }
                else if (i == 419)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.letstudy.wav");
                }
                else if (i == 420)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.syuturixyoku.wav");
                }
                else if (i == 421)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.yomikomi.wav");
                }
                else if (i == 422)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.tubuyaki.wav");
                }
                else if (i == 423)
                {
                    this.stream = this.assembly.GetManifestResourceStream("WebBrowser.snd.touroku.wav");
                }
                // GetManifestResourceStream returns null when no resource has the given name. When
                // no branch matched, the field keeps its previous value, so a worker starts only
                // if some stream is waiting there.
                if (this.stream != null)
                {
                    // Playback runs on its own thread because PlaySync blocks until the clip ends,
                    // while Play's caller, such as a UI event handler, returns at once. A new
                    // Thread is foreground by default, so a clip that is still playing keeps the
                    // process alive until it finishes.
                    this.thread = new Thread(new ThreadStart(this.worker));
                    this.thread.Start();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs on a thread started by Play or by an earlier worker. Each worker plays at most one
        /// stream, and only after playing one does it chain exactly one follow-up. A chain
        /// therefore ends at the first worker that finds the field empty.
        /// </summary>
        private void worker()
        {
            // An exception while loading or playing, such as a stream that does not hold valid
            // wave data, lands in the catch below, and that worker then starts no follow-up.
            try
            {
                // The worker takes the stream out of the field, so no other worker plays or
                // closes it again, and a Play call during this clip keeps its own stream.
                Stream stream = Interlocked.Exchange(ref this.stream, null);
                if (stream != null)
                {
                    SoundPlayer player = new SoundPlayer(stream);
                    // SoundPlayer reads the wave data from the stream, and PlaySync holds this
                    // thread until the whole clip has played.
                    player.PlaySync();
                    // The player and stream are released after playback.
                    player.Dispose();
                    stream.Close();
                    // The follow-up worker plays a stream that a Play call set and its own
                    // worker has not taken yet, or returns at once when the field is null.
                    this.thread = new Thread(new ThreadStart(this.worker));
                    this.thread.Start();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
