/// <summary>
/// Reason passed to OnFailToReceiveBannerAd and OnFailToReceiveIconAd along with the message.
/// </summary>
public enum NendErrorCode
{
    /// <summary>
    /// 配信サイズが広告枠のサイズよりも大きいエラー
    /// </summary>
    AD_SIZE_TOO_LARGE,
    /// <summary>
    /// サーバーから受信したレスポンスが不正であったエラー
    /// </summary>
    INVALID_RESPONSE_TYPE,
    /// <summary>
    /// 通信失敗エラー
    /// </summary>
    FAILED_AD_REQUEST,
    /// <summary>
    /// 広告のダウンロードに失敗したエラー
    /// </summary>
    FAILED_AD_DOWNLOAD,
    /// <summary>
    /// 受信した配信サイズが広告枠のサイズと異なるエラー
    /// </summary>
    AD_SIZE_DIFFERENCES,
}
