// Stand-in for the FairyGUI library: only what the game calls (Stage touches, swipe and pinch gestures,
// GTween, Timers, NTexture). There is no UI drawn; the host feeds touches through Stage.Touch and Stage.Wheel.
// Positions are FairyGUI's: screen pixels with y measured from the TOP of the screen.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public delegate void EventCallback1(EventContext context);
    public delegate void GTweenCallback1(GTweener tweener);
    public delegate void TimerCallback(object param);

    public class InputEvent
    {
        public float mouseWheelDelta;
    }

    public class EventContext
    {
        public object sender;
        public InputEvent inputEvent;
        /// <summary>
        /// CaptureTouch does nothing in this stub; in FairyGUI it makes the rest of the current
        /// touch's events go to the sender even after the touch leaves it.
        /// </summary>
        public void CaptureTouch() { }
    }

    public class EventListener
    {
        private readonly object owner;
        private readonly List<EventCallback1> callbacks = new List<EventCallback1>();
        internal EventListener(object owner) { this.owner = owner; }

        public void Add(EventCallback1 callback) { if (callback != null && !callbacks.Contains(callback)) callbacks.Add(callback); }
        public void Remove(EventCallback1 callback) => callbacks.Remove(callback);
        public void Call() => Call(null);

        internal void Call(InputEvent inputEvent)
        {
            if (callbacks.Count == 0) return;
            var context = new EventContext { sender = owner, inputEvent = inputEvent ?? new InputEvent() };
            foreach (EventCallback1 cb in callbacks.ToArray())
                if (callbacks.Contains(cb)) cb(context);
        }
    }

    public class DisplayObject
    {
        public int layer;
    }

    public class GObject
    {
        public DisplayObject displayObject = new DisplayObject();
    }

    public class GComponent : GObject { }

    /// <summary>The whole stage: layer 0 (Default), so a touch on the root is not on UI (layer 5).</summary>
    public class GRoot : GComponent
    {
        private static GRoot instance;
        public static GRoot inst => instance ?? (instance = new GRoot());
    }

    /// <summary>Hooks the stand-in to the Unity stand-in's frame and reset, once.</summary>
    internal static class FairyHook
    {
        private static bool hooked;
        internal static void Ensure()
        {
            if (hooked) return;
            hooked = true;
            Engine.Updating += () => { GTween.Advance(Time.deltaTime); Timers.inst.Advance(Time.deltaTime); };
            Engine.Resetting += () => { Stage.Reset(); GTween.Clear(); Timers.inst.Clear(); };
        }
    }

    public class Stage
    {
        static Stage() { FairyHook.Ensure(); }
        public static Stage inst { get; private set; } = new Stage();
        /// <summary>The stand-in's own setter: the host says whether the current touch lands on UI.</summary>
        public static bool isTouchOnUI { get; set; }

        public readonly EventListener onTouchBegin, onTouchMove, onTouchEnd, onMouseWheel;
        private readonly List<KeyValuePair<int, Vector2>> touches = new List<KeyValuePair<int, Vector2>>();
        private Vector2 lastPosition;
        internal readonly List<SwipeGesture> swipes = new List<SwipeGesture>();
        internal readonly List<PinchGesture> pinches = new List<PinchGesture>();

        private Stage()
        {
            onTouchBegin = new EventListener(this);
            onTouchMove = new EventListener(this);
            onTouchEnd = new EventListener(this);
            onMouseWheel = new EventListener(this);
        }

        internal static void Reset() { inst = new Stage(); isTouchOnUI = false; }

        /// <summary>Touches currently down.</summary>
        public int touchCount => touches.Count;

        /// <summary>y from the top of the screen; an unknown id gives the last touch's position.</summary>
        public Vector2 GetTouchPosition(int touchId)
        {
            int i = IndexOf(touchId);
            return i >= 0 ? touches[i].Value : lastPosition;
        }

        internal int IndexOf(int touchId) => touches.FindIndex(t => t.Key == touchId);
        internal int TouchIdAt(int index) => touches[index].Key;

        /// <summary>The stand-in's own host entry: phase "down", "move" or "up"; x, y in screen pixels, y from the top.</summary>
        public void Touch(string phase, int touchId, float x, float y)
        {
            var pos = new Vector2(x, y);
            lastPosition = pos;
            Input.mousePosition = new Vector3(x, Screen.height - y, 0);
            var ev = new InputEvent();
            int i = IndexOf(touchId);
            switch (phase)
            {
                case "down":
                    if (i >= 0) touches[i] = new KeyValuePair<int, Vector2>(touchId, pos);
                    else touches.Add(new KeyValuePair<int, Vector2>(touchId, pos));
                    onTouchBegin.Call(ev);
                    foreach (SwipeGesture g in swipes.ToArray()) g.Down(touchId, pos);
                    foreach (PinchGesture g in pinches.ToArray()) g.Down();
                    break;
                case "move":
                    if (i < 0) return;
                    touches[i] = new KeyValuePair<int, Vector2>(touchId, pos);
                    onTouchMove.Call(ev);
                    foreach (SwipeGesture g in swipes.ToArray()) g.Move(touchId, pos);
                    foreach (PinchGesture g in pinches.ToArray()) g.Move(touchId);
                    break;
                case "up":
                    if (i < 0) return;
                    touches.RemoveAt(i);
                    onTouchEnd.Call(ev);
                    foreach (SwipeGesture g in swipes.ToArray()) g.Up(touchId);
                    foreach (PinchGesture g in pinches.ToArray()) g.Up(touchId);
                    break;
                default: throw new ArgumentException("phase must be down, move or up: " + phase);
            }
        }

        /// <summary>The stand-in's own host entry: the mouse wheel turns by delta.</summary>
        public void Wheel(float delta) => onMouseWheel.Call(new InputEvent { mouseWheelDelta = delta });
    }

    /// <summary>One finger dragging: onBegin past 5 px, onMove per move, onEnd when lifted (or a second finger lands).</summary>
    public class SwipeGesture
    {
        public GObject gOwner;
        public readonly EventListener onBegin, onMove, onEnd;
        /// <summary>Movement since the last move, y down.</summary>
        public Vector2 delta;
        /// <summary>Pixels per second at the end, y down.</summary>
        public Vector2 velocity;
        private const float Threshold = 5f, Window = 0.1f;
        private bool tracking, begun;
        private int touchId;
        private Vector2 start, last;
        private readonly List<KeyValuePair<float, Vector2>> samples = new List<KeyValuePair<float, Vector2>>();

        public SwipeGesture(GObject host)
        {
            gOwner = host;
            onBegin = new EventListener(this);
            onMove = new EventListener(this);
            onEnd = new EventListener(this);
            Stage.inst.swipes.Add(this);
        }

        internal void Down(int id, Vector2 pos)
        {
            if (Stage.inst.touchCount == 1)
            {
                tracking = true; begun = false; touchId = id;
                start = last = pos; delta = velocity = Vector2.zero;
                samples.Clear();
                samples.Add(new KeyValuePair<float, Vector2>(Time.unscaledTime, pos));
            }
            else if (tracking)
            {
                tracking = false;
                velocity = Vector2.zero;
                if (begun) { begun = false; onEnd.Call(); }
            }
        }

        internal void Move(int id, Vector2 pos)
        {
            if (!tracking || id != touchId) return;
            samples.Add(new KeyValuePair<float, Vector2>(Time.unscaledTime, pos));
            if (!begun)
            {
                if ((pos - start).magnitude < Threshold) return;
                begun = true;
                delta = pos - last;
                last = pos;
                onBegin.Call();
                return;
            }
            delta = pos - last;
            last = pos;
            onMove.Call();
        }

        internal void Up(int id)
        {
            if (!tracking || id != touchId) return;
            tracking = false;
            if (!begun) return;
            begun = false;
            // Movement over the last ~0.1 s of game time, at least one frame's worth.
            float now = Time.unscaledTime;
            KeyValuePair<float, Vector2> from = samples[0];
            foreach (var s in samples) if (s.Key <= now - Window) from = s;
            float dt = Math.Max(now - from.Key, Time.unscaledDeltaTime > 0 ? Time.unscaledDeltaTime : Engine.FrameTime);
            velocity = (last - from.Value) * (1f / dt);
            onEnd.Call();
        }
    }

    /// <summary>Two fingers: onBegin when the second lands, onAction as their spread changes, onEnd when either lifts.</summary>
    public class PinchGesture
    {
        public GObject gOwner;
        public readonly EventListener onBegin, onAction, onEnd;
        /// <summary>Change of the fingers' distance since the last action, in hundreds of pixels (apart: positive).</summary>
        public float delta;
        /// <summary>The last delta per second, in both x and y.</summary>
        public Vector2 velocity;
        /// <summary>Time.unscaledTime of the last action.</summary>
        public float _time;
        private bool active;
        private int id0, id1;
        private float lastDistance;

        public PinchGesture(GObject host)
        {
            gOwner = host;
            onBegin = new EventListener(this);
            onAction = new EventListener(this);
            onEnd = new EventListener(this);
            Stage.inst.pinches.Add(this);
        }

        private float Distance() => (Stage.inst.GetTouchPosition(id0) - Stage.inst.GetTouchPosition(id1)).magnitude;

        internal void Down()
        {
            Stage stage = Stage.inst;
            if (active || stage.touchCount != 2) return;
            active = true;
            id0 = stage.TouchIdAt(0); id1 = stage.TouchIdAt(1);
            lastDistance = Distance();
            delta = 0; velocity = Vector2.zero; _time = Time.unscaledTime;
            onBegin.Call();
        }

        internal void Move(int id)
        {
            if (!active || (id != id0 && id != id1)) return;
            float distance = Distance();
            float d = (distance - lastDistance) / 100f;
            if (d == 0) return;
            lastDistance = distance;
            delta = d;
            float dt = Math.Max(Time.unscaledTime - _time, Time.unscaledDeltaTime > 0 ? Time.unscaledDeltaTime : Engine.FrameTime);
            velocity = new Vector2(d / dt, d / dt);
            _time = Time.unscaledTime;
            onAction.Call();
        }

        internal void Up(int id)
        {
            if (!active || (id != id0 && id != id1)) return;
            active = false;
            onEnd.Call();
        }
    }

    public class TweenValue { public float x; }

    public class GTweener
    {
        public readonly TweenValue value = new TweenValue();
        internal object target;
        internal bool killed;
        private readonly float start, end, duration;
        private float elapsed;
        private GTweenCallback1 onUpdate, onComplete;

        internal GTweener(float start, float end, float duration) { this.start = start; this.end = end; this.duration = duration; value.x = start; }

        public GTweener SetTarget(object target) { this.target = target; return this; }
        public GTweener OnUpdate(GTweenCallback1 callback) { onUpdate = callback; return this; }
        public GTweener OnComplete(GTweenCallback1 callback) { onComplete = callback; return this; }

        /// <summary>Quadratic ease-out; exactly end on the last step.</summary>
        internal void Step(float dt)
        {
            elapsed += dt;
            if (elapsed < duration)
            {
                float t = elapsed / duration;
                value.x = start + (end - start) * (1 - (1 - t) * (1 - t));
                onUpdate?.Invoke(this);
                return;
            }
            value.x = end;
            onUpdate?.Invoke(this);
            if (killed) return;
            killed = true;
            onComplete?.Invoke(this);
        }
    }

    public static class GTween
    {
        static GTween() { FairyHook.Ensure(); }
        private static readonly List<GTweener> tweens = new List<GTweener>();

        public static GTweener To(float start, float end, float duration)
        {
            var t = new GTweener(start, end, duration);
            tweens.Add(t);
            return t;
        }

        /// <summary>Stops the target's running tweens without completing them.</summary>
        public static void Kill(object target)
        {
            if (target == null) return;
            foreach (GTweener t in tweens) if (ReferenceEquals(t.target, target)) t.killed = true;
            tweens.RemoveAll(t => t.killed);
        }

        internal static void Advance(float dt)
        {
            foreach (GTweener t in tweens.ToArray()) if (!t.killed) t.Step(dt);
            tweens.RemoveAll(t => t.killed);
        }

        internal static void Clear() => tweens.Clear();
    }

    public class Timers
    {
        static Timers() { FairyHook.Ensure(); }
        public static readonly Timers inst = new Timers();

        private sealed class Timer { internal float interval, elapsed; internal int repeat, count; internal TimerCallback callback; internal bool done; }
        private readonly List<Timer> timers = new List<Timer>();

        /// <summary>Calls back (with null) every interval seconds of game time; repeat 0 = forever.</summary>
        public void Add(float interval, int repeat, TimerCallback callback)
        {
            // Adding a callback that is already registered starts a second timer in this stub.
            // FairyGUI instead resets the existing timer for that callback.
            if (callback != null) timers.Add(new Timer { interval = interval, repeat = repeat, callback = callback });
        }

        internal void Advance(float dt)
        {
            foreach (Timer t in timers.ToArray())
            {
                if (t.done) continue;
                t.elapsed += dt;
                if (t.elapsed < t.interval) continue;
                t.elapsed -= t.interval;
                if (t.repeat > 0 && ++t.count >= t.repeat) t.done = true;
                t.callback(null);
            }
            timers.RemoveAll(t => t.done);
        }

        internal void Clear() => timers.Clear();
    }

    public class NTexture
    {
        public Texture nativeTexture;
        public NTexture(Texture texture) { nativeTexture = texture; }
    }
}
