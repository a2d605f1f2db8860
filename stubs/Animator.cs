// Stand-in for Unity's Animator, not the engine: states that the scene declares (name, tag, length,
// events at normalized times), cross-fades, normalizedTime rising past 1, damped float parameters.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal Animator.State state;
        internal float time;
        public float normalizedTime => state == null ? 0 : time / state.length;
        public bool IsTag(string tag) => state?.tag == tag;
        public string name => state?.name; // stand-in only: for the host to show
    }

    public class Animator : Behaviour
    {
        internal class State { public string name, tag; public float length; public (float time, string function)[] events; }
        readonly Dictionary<string, State> states = new();
        readonly Dictionary<string, float> floats = new();
        AnimatorStateInfo current, next;
        float fade, fadeDuration;

        // Stand-in only: what the scene's animator controller declares.
        public void AddState(string name, float length = 1, string tag = null, params (float time, string function)[] events) =>
            states[name] = new State { name = name, tag = tag, length = length, events = events };

        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration)
        {
            next = new AnimatorStateInfo { state = states[stateName] };
            fade = 0;
            fadeDuration = fixedTransitionDuration;
        }

        public bool IsInTransition(int layerIndex) => next.state != null;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => current;
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) => next;
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
        public void SetFloat(string name, float value) => floats[name] = value;
        public void SetFloat(string name, float value, float dampTime, float deltaTime) =>
            floats[name] = GetFloat(name) + (value - GetFloat(name)) * Math.Min(1, deltaTime / dampTime);

        internal void Advance(float deltaTime)
        {
            current = Advance(current, deltaTime);
            if (next.state == null) return;
            next = Advance(next, deltaTime);
            if ((fade += deltaTime) >= fadeDuration) { current = next; next = default; }
        }

        // Events whose time is passed go to the methods of that name on this GameObject.
        AnimatorStateInfo Advance(AnimatorStateInfo info, float deltaTime)
        {
            if (info.state == null) return info;
            float before = info.normalizedTime;
            info.time += deltaTime;
            foreach (var (time, function) in info.state.events)
                if (before < time && time <= info.normalizedTime)
                    foreach (var c in gameObject.components.OfType<MonoBehaviour>().ToList()) c.Send(function);
            return info;
        }
    }
}
