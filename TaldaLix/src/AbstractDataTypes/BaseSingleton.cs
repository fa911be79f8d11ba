/*
 * Gives each derived type T one shared instance, built by a Lazy on the first read of Instance
 * through T's parameterless constructor, even a non-public one.
 */
namespace TaldaLix.AbstractDataTypes {
    using System;

    public abstract class BaseSingleton<T> where T : class {
        #region public interface
        public static T Instance => UniqueInstance.Value;
        #endregion

        #region implementation in here only
        private static readonly Lazy<T> UniqueInstance = new Lazy<T>(CreateInstanceOfT);
        private static T CreateInstanceOfT() => Activator.CreateInstance(typeof(T), true) as T;
        protected BaseSingleton() {
            
        }
        #endregion
    }
}
