/*
 * winmm.dll の代用品（スタブ）: Windows のサウンド API は Linux/Mono には無い。
 * FormMain.ShowRssMessage が呼ぶ PlaySound だけを持ち、鳴らす代わりに
 * 再生を頼まれたサウンドファイル名を標準エラーへ出力する（空の名前では何も出さない）。
 * ビルド時に gcc で libwinmm.so にして RssNews.exe の横に置き、Mono がこれを見つける。
 */
#include <stdio.h>

int PlaySound(const char *sound, int module, int flags)
{
    if (sound != NULL && sound[0] != '\0')
    {
        fprintf(stderr, "PlaySound: %s\n", sound);
        fflush(stderr);
    }
    return 1;
}
