// Stand-in for the tween libraries (DOTween, TweenAlpha, iTween) and the Google ads package namespace:
// a tween lands on its end value once its time has passed in the frame loop.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tween DOAnchorPos(this RectTransform target, Vector2 endValue, float duration) =>
            new Tween(duration, () => target.anchoredPosition = endValue);
    }
}

namespace Google
{
    /// <summary>Holds the ads package's namespace, which the scripts import but do not call.</summary>
    public static class Package { }
}

namespace UnityEngine
{
    public class Tween
    {
        float left;
        readonly Action land;
        Action done;

        internal Tween(float duration, Action land)
        {
            left = duration;
            this.land = land;
            Engine.tweens.Add(this);
        }

        public Tween OnComplete(Action action) { done = action; return this; }

        internal void Advance(float dt)
        {
            left -= dt;
            if (left > 0.0001f) return;
            Engine.tweens.Remove(this);
            land();
            done?.Invoke();
        }
    }

    /// <summary>Fades the Graphic on its object to the end alpha; enabling it runs it to its end.</summary>
    public class TweenAlpha : MonoBehaviour
    {
        public float to = 1f;

        void OnEnable()
        {
            var g = GetComponent<Graphic>();
            if (g != null) g.color.a = to;
        }
    }

    public static class iTween
    {
        /// <summary>Scales from the given size back to the current one; the frame loop has no in-between.</summary>
        public static void ScaleFrom(GameObject target, Vector3 amount, float time) { }
    }
}
