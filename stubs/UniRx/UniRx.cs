// Stand-in for UniRx: Observable.FromCoroutine on the engine stand-in's frame call. Unit and
// Subscribe() come from System.Reactive.
using System;
using System.Collections;
using System.Reactive;
using UnityEngine;

namespace UniRx
{
    public static class Observable
    {
        private static readonly MonoBehaviour dispatcher = new GameObject("MainThreadDispatcher").AddComponent<MonoBehaviour>();

        // Runs the coroutine on subscribe, and completes when it ends.
        public static IObservable<Unit> FromCoroutine(Func<IEnumerator> coroutine)
        {
            return System.Reactive.Linq.Observable.Create<Unit>(observer =>
            {
                dispatcher.StartCoroutine(Run(coroutine(), observer));
                return () => { };
            });
        }

        private static IEnumerator Run(IEnumerator coroutine, IObserver<Unit> observer)
        {
            while (coroutine.MoveNext())
            {
                yield return coroutine.Current;
            }
            observer.OnNext(Unit.Default);
            observer.OnCompleted();
        }
    }
}
