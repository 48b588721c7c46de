// Stand-in for the host program's menu, which opens the tool and holds the user's account: the tool calls it
// late-bound by names it cannot know in advance, so it accepts every call and prints it.
using System;
using System.Dynamic;
using System.Linq;

namespace Obsalin
{
    public class HostMenu : DynamicObject
    {
        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            Console.WriteLine($"menu.{binder.Name}({string.Join(", ", args.Select(a => a is Account account ? account.Code : a))})");
            result = null;
            return true;
        }
    }
}
