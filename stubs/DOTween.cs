// Stand-in for DOTween Pro's DOTweenAnimation (DG.Tweening): a tween that moves with frame time, also while
// the game is paused, and fires its events at either end. It animates nothing.
using UnityEngine;
using UnityEngine.Events;

namespace DG.Tweening
{
    public class Tween
    {
        internal float elapsed;
        internal bool playing, backwards;

        public void Rewind()
        {
            elapsed = 0f;
            playing = false;
        }
    }

    public class DOTweenAnimation : MonoBehaviour
    {
        public float duration = 1f;
        public bool hasOnComplete;
        public UnityEvent onComplete = new UnityEvent();
        public UnityEvent onStepComplete = new UnityEvent();
        public UnityEvent onRewind = new UnityEvent();
        public Tween tween = new Tween();

        public void DOPlayForward()
        {
            tween.backwards = false;
            tween.playing = tween.elapsed < duration;
        }

        public void DOPlayBackwards()
        {
            tween.backwards = true;
            tween.playing = tween.elapsed > 0f;
        }

        public void DORestart(bool fromHere = false)
        {
            tween.elapsed = 0f;
            DOPlayForward();
        }

        void Update()
        {
            if (!tween.playing)
            {
                return;
            }
            tween.elapsed += tween.backwards ? -Time.unscaledDeltaTime : Time.unscaledDeltaTime;
            if (tween.elapsed >= duration)
            {
                tween.playing = false;
                tween.elapsed = duration;
                onStepComplete.Invoke();
                onComplete.Invoke();
            }
            else if (tween.elapsed <= 0f)
            {
                tween.playing = false;
                tween.elapsed = 0f;
                onRewind.Invoke();
            }
        }
    }
}
