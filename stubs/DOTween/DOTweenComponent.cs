// Stand-in for DG.Tweening.Core.DOTweenComponent (DOTween): the hidden "[DOTween]" object, kept across scenes, whose Update advances the running tweens.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    public class DOTweenComponent : MonoBehaviour
    {
        static DOTweenComponent instance;
        static readonly List<Tween> running = new List<Tween>();

        internal static void Add(Tween tween)
        {
            if (instance == null)
            {
                GameObject go = new GameObject("[DOTween]");
                go.hideFlags = HideFlags.HideAndDontSave;
                DontDestroyOnLoad(go);
                instance = go.AddComponent<DOTweenComponent>();
            }
            running.Add(tween);
        }

        void Update()
        {
            float dt = Time.deltaTime;
            foreach (Tween tween in running.ToArray())
                if (tween.Advance(dt))
                    running.Remove(tween);
        }
    }
}
