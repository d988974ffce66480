/*
 * Starting the shell puts exactly one sub-node under the project root, a DefaultValueRootNode, and
 * registers that same instance as the only one among the module root nodes.
 */
using System.Linq;
using Host;
using LANNOLOR.Amelia.DataModule.Services.DefaultValues;
using Xunit;

namespace Tests
{
    public class ModuleStartTests
    {
        [Fact]
        public void StartHooksTheDefaultValueRootNodeUnderTheProjectRoot()
        {
            var shell = Shell.Start();

            var node = Assert.IsType<DefaultValueRootNode>(shell.RootNode.SubNodes.Single());
            Assert.Same(node, shell.RootNode.ModuleRootNodes.Values.OfType<DefaultValueRootNode>().Single());
        }
    }
}
