/*
 * Asset load states, numbered from 0 (Invalid) through 4 (Error).
 */
using Debugger;

namespace cs
{
    public enum EAssetLoadState
    {
        Invalid = 0,
        Loading,
        CancelLoad,
        Done,
        Error,
    }
}
