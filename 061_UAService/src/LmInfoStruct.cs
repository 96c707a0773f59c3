/*
 * Holds an address string and a port number as one value.
 */
namespace UAService
{
    public struct LmInfoStruct
    {
        public string strAddress;   //LMのIPアドレス
        public int nPort;           //LMのポート番号
    }
}
