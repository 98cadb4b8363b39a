// Replacement for the GUI library's linker interface, which the host hands to each panel: only
// the members that the panels call.
using System;

namespace GUILibraryInterfaces
{
    /// <summary>
    /// Binds a panel's keys to option-board parameters and takes the values that the panel writes.
    /// </summary>
    public interface ILinker
    {
        /// <summary>
        /// Links (true) or unlinks (false) objectId to the parameter at configurationPath of the
        /// option board; notification receives the key and each new value.
        /// </summary>
        void Link(bool linkState, object objectId, string optionBoardName, string configurationPath, Action<object, object> notification);

        /// <summary>
        /// Writes newValue to the parameter linked under objectId.
        /// </summary>
        void ChangeModelData(object objectId, object newValue);
    }
}
