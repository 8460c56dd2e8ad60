/*
 * Contract for a view that offers a display choice and a pattern choice. Callers fill both lists,
 * read the current selections and are notified when either selection changes.
 */
using System;
using System.Collections.Generic;
using Nokia.CareSuite.PlugIns.PapiS40PatternTest;

namespace Nokia.CareSuite.PlugIns.PapiPatternTest.Controls
{
    internal interface IPatternTestControl
    {
        event EventHandler DisplayChanged;
        event EventHandler PatternChanged;

        ProductDisplayInfo Display { get; }
        Pattern Pattern { get; }

        void SetPatternTests(IEnumerable<Pattern> patternTests);
        void SetProductDisplayInformations(IEnumerable<ProductDisplayInfo> productDisplayInfomations);
    }
}
