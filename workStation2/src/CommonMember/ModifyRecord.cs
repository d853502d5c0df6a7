/*
 * Stores one change as string fields plus an int change_count, unlike Care's string count.
 */
namespace workStation2.CommonMember
{
    public class  ModifyRecord
    {
        public  string  change_time;
        public  string  id;
        public  string  modify_item;
        public  string  name;
        public  string  value;
        public  string  old_value;
        public  int     change_count;
    }
}
