using System.Collections.Generic;

namespace VoiceConf
{
    /// <summary>
    /// Sound level per channel as played: each frame's mean level is added, and the level read is
    /// the mean of the last frames of that channel.
    /// </summary>
    public class VolumeMeter
    {
        const int Frames = 5;
        readonly Dictionary<string, Queue<float>> levels = new Dictionary<string, Queue<float>>();

        public void AddValue(string channel, float level)
        {
            lock (levels)
            {
                Queue<float> q;
                if (!levels.TryGetValue(channel ?? "", out q))
                    levels[channel ?? ""] = q = new Queue<float>();
                q.Enqueue(level);
                while (q.Count > Frames)
                    q.Dequeue();
            }
        }

        public float GetValue(string channel)
        {
            lock (levels)
            {
                Queue<float> q;
                if (!levels.TryGetValue(channel ?? "", out q) || q.Count == 0)
                    return 0;
                float sum = 0;
                foreach (float f in q)
                    sum += f;
                return sum / q.Count;
            }
        }
    }
}
