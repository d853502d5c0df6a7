/*
 * Maps a query string to a FunCode for the current project's device type in two steps. The query
 * is first tried as a key in the address table, then in the name table, to get a node name. That
 * node name then selects the node object.
 */
using workStation2.CommonField;
using static workStation2.CommonMember.MFC;

namespace workStation2.CommonMethod
{
    public static class FuncFuncCode
    {
        public static FunCode QueryFuncCode(string query_info) 
        {
            MyProject mp = cf.MyProject;
            string node_name = "";
            if (cf.dict_func_address != null && cf.dict_func_address.ContainsKey(mp.DeviceType) && cf.dict_func_address[mp.DeviceType].ContainsKey(query_info))
                node_name = cf.dict_func_address[mp.DeviceType][query_info];
            else if (cf.dict_func_name != null && cf.dict_func_name.ContainsKey(mp.DeviceType) && cf.dict_func_name[mp.DeviceType].ContainsKey(query_info))
                node_name = cf.dict_func_name[mp.DeviceType][query_info];
            // When neither table matched, node_name stays empty and the empty string is looked up.
            // A missing dictionary, device type or key at this step returns null rather than
            // throwing.
            return (cf.dict_func_node_object != null && cf.dict_func_node_object.ContainsKey(mp.DeviceType) && cf.dict_func_node_object[mp.DeviceType].ContainsKey(node_name)) ? cf.dict_func_node_object[mp.DeviceType][node_name] : null;
        }
    }
}
