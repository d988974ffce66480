/*
 * Declares a back node that is also a non-generic enumerable and carries a Guid identifier.
 */
using System;
using System.Collections;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.DataModule.Services
{
    public interface IDefaultValueBackNode : IBackNode, IEnumerable
    {
        Guid NodeId { get; }
    }
}
