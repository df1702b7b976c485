/*
 * Anything stored as an entity, identified by its Guid Id.
 */
using System;

namespace Brarovo.CashServer.Services.Data
{
    public interface IEntity
    {
        Guid Id { get; }
    }
}
