/*
 * COM-visible reconciliation states. sdoNotApplicable and sdoUnReconciled both equal 0, so they
 * cannot be told apart as integers.
 */
using System.Runtime.InteropServices;

namespace SDOv17
{
    [ComVisible(true)]
    public enum sdoReconcillationType
    {
        sdoNotApplicable = 0,
        sdoReconciled = 1,
        sdoUnReconciled = 0
    }
}
