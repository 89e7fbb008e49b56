using System.Collections.Generic;
using System.Linq;

namespace VELVEREN.Data
{
    public static class FieldSetting
    {
        // The user's chosen field for each game type, in game type order.
        public static List<Field> getId(LocalUser user)
        {
            return user.fieldIds.Select(id => new Field(id)).ToList();
        }
    }
}
