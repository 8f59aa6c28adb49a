// Replacement for DOTween (DG.Tweening), which no registry serves: fades that move the volume frame by
// frame on the player loop, then run their OnComplete callback.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public enum LogBehaviour { Default, Verbose, ErrorsOnly }
    public delegate void TweenCallback();

    public static class DOTween
    {
        /// <summary>Tweens need no set-up here: they run on the player loop.</summary>
        public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null) { }
    }

    public class Tweener
    {
        internal TweenCallback onComplete;

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this AudioSource target, float endValue, float duration)
        {
            var tween = new Tweener();
            float start = target.volume, elapsed = 0f;
            Engine.tasks.Add((target, () =>
            {
                elapsed += Engine.deltaTime;
                target.volume = start + (endValue - start) * Math.Min(1f, elapsed / duration);
                if (elapsed < duration) return true;
                tween.onComplete?.Invoke();
                return false;
            }));
            return tween;
        }

        /// <summary>Drops the target's running tweens unfinished.</summary>
        public static int DOKill(this Component target) => Engine.tasks.RemoveAll(task => ReferenceEquals(task.owner, target));
    }
}
