/*
 * A stored user whose Id defaults to a new Guid; the name, employee flag and rights are set after
 * construction.
 */
using System;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Data
{
    public class User : IUser
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public string Name { get; set; }

        public bool IsEmployee { get; set; }

        public UserRights Rights { get; set; }
    }
}
