/*
 * Wraps a single list of template subprocesses that starts out empty.
 */
using System.Collections.Generic;

namespace MiviVia.ControlModule.Module
{
    public class TemplateSubprocessData
    {
        public List<TemplateSubprocess> templateSubprocesseslist = new List<TemplateSubprocess>();
    }
}
