// Stand-in for DOTween, the tween library, run by Engine.Step.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening;

/// <summary>
/// This has only three eases; DOTween's Ease enum has many more.
/// </summary>
public enum Ease { Linear, OutQuad, OutElastic }

public delegate void TweenCallback();

public class Tween
{
    internal object target;
    float duration, delay, elapsed;
    Func<Action<float>> begin;
    Action<float> apply;
    bool independent;
    Ease ease = Ease.OutQuad;
    TweenCallback onComplete;

    // begin runs after the delay: it reads the start value and returns the setter.
    internal Tween(object target, float duration, Func<Action<float>> begin)
    {
        (this.target, this.duration, this.begin) = (target, duration, begin);
        DOTween.tweens.Add(this);
    }

    public Tween SetUpdate(bool isIndependentUpdate) { independent = isIndependentUpdate; return this; }
    public Tween SetDelay(float delay) { this.delay = delay; return this; }
    public Tween SetEase(Ease ease) { this.ease = ease; return this; }
    public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }

    internal bool Update(float deltaTime, float unscaledDeltaTime)
    {
        float dt = independent ? unscaledDeltaTime : deltaTime;
        if (apply == null && (delay -= dt) > 0) return false;
        apply = apply ?? begin();
        elapsed += dt;
        float t = elapsed >= duration ? 1 : elapsed / duration;
        apply(ease == Ease.Linear ? t : ease == Ease.OutQuad ? t * (2 - t)
            : t == 1 ? 1 : 1 + (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * 2 * Math.PI / 3)));
        if (t < 1) return false;
        onComplete?.Invoke();
        return true;
    }
}

public static class DOTween
{
    internal static readonly List<Tween> tweens = new();

    /// <summary>
    /// Advances every tween. DOTween's ManualUpdate advances only tweens set to the manual update
    /// type, and DOTween updates the rest itself each frame.
    /// </summary>
    public static void ManualUpdate(float deltaTime, float unscaledDeltaTime)
    {
        foreach (var t in tweens.ToList())
            if (tweens.Contains(t) && t.Update(deltaTime, unscaledDeltaTime)) tweens.Remove(t);
    }
}

public static class ShortcutExtensions
{
    public static Tween DOScale(this Transform target, float endValue, float duration) => new Tween(target, duration,
        () => { var a = target.localScale; return k => target.localScale = a + (Vector3.one * endValue - a) * k; });

    public static Tween DOLocalMoveX(this Transform target, float endValue, float duration) => new Tween(target, duration,
        () => { var a = target.localPosition; return k => target.localPosition = new Vector3(a.x + (endValue - a.x) * k, a.y, a.z); });

    public static Tween DOFade(this CanvasGroup target, float endValue, float duration) => new Tween(target, duration,
        () => { var a = target.alpha; return k => target.alpha = a + (endValue - a) * k; });

    public static Tween DOFade(this Image target, float endValue, float duration) => new Tween(target, duration,
        () => { var a = target.color.a; return k => target.color = new Color(target.color.r, target.color.g, target.color.b, a + (endValue - a) * k); });

    public static void DOKill(this Component target, bool complete = false)
    {
        foreach (var t in DOTween.tweens.Where(t => t.target == target).ToList())
            if (DOTween.tweens.Remove(t) && complete) t.Update(float.MaxValue, float.MaxValue);
    }
}
