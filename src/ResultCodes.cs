// Result codes that callers compare a reply's "result" with. The server answers with the codes of
// enum Notice, so success is Notice.ENotice_OK (2).

public enum SERVER_ERR_CODE
{
    SERVER_OK = (int)Notice.ENotice_OK,
}

public enum EGameExitType
{
    EGET_OK = (int)Notice.ENotice_OK,
}

public enum ERespResultCode
{
    ERRC_SUCCESS = (int)Notice.ENotice_OK,
}

public enum EReqResult
{
    REQRESULT_SUCCEEDED = (int)Notice.ENotice_OK,
}

public enum EPROTO_ERROR_CODE
{
    EPROTO_UGC_NO_ERROR = (int)Notice.ENotice_OK,
    EPROTO_UGC_PRIZE_NOT_FOUND = (int)Notice.ENotice_PrizeCenter_NoPrize,
}

public enum ERequestResult
{
    Success = (int)Notice.ENotice_OK,
}

public enum ENetResult
{
    OK = (int)Notice.ENotice_OK,
}

public enum EPROTOCOL_RESULT_CODE
{
    PRC_AVAILABLE = (int)Notice.ENotice_OK,
}

public enum OpResult
{
    OpResult_Succeed = (int)Notice.ENotice_OK,
}

public class SaleMissionPrize
{
    public enum ReturnCode
    {
        SUCCESS = (int)Notice.ENotice_OK,
    }
}
