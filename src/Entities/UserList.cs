/*
 * Wraps a settable list of User objects in one container.
 */
using System.Collections.Generic;

namespace TallaTia.Entities
{
    public class UserList
    {
        /// <summary>
        /// Null until assigned, because the constructor never creates the list.
        /// </summary>
        public List<User> users { get; set; }
        public UserList()
        {
            
        }
    }
}
