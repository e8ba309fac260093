/*
 * Defines the contract for setting up an updater and running asynchronous update checks.
 */
using System;
using System.Threading.Tasks;

namespace DrateTo.TeacherStudio.ServiceInterfaces
{
    public interface IAutoUpdater
    {
        void Init(Object icon);
        Task CheckForUpdate();
        /// <summary>
        /// This default body returns false unless an implementing type defines its own.
        /// </summary>
        public bool IsAutoUpdateSupported() {  return false; }
    }
}
