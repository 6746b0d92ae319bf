#!/usr/bin/env bash
# ファイルサーバの代わり stubs/documentcontrol で監視ツールをビルドして起動する
set -e
cd "$(dirname "$0")/.."
dotnet build src -c Release
exe=src/bin/Release/net48/電子文書回覧監視ツール.exe
cache=src/bin/Release/net48/CachedCommonParameter.xml
# キャッシュがなければ共通パラメータフォルダを代わりのフォルダに向ける
[ -f "$cache" ] || printf '<NewDataSet><構成><共通パラメータフォルダ>stubs/documentcontrol</共通パラメータフォルダ></構成></NewDataSet>\n' > "$cache"
# 利用者の回覧フォルダを作る
sed -n 's:.*<回覧フォルダ>\(.*\)</回覧フォルダ>.*:\1:p' stubs/documentcontrol/commonparameter.xml | while read -r d; do mkdir -p "$d"; done
# エラーログを書くデスクトップ
mkdir -p "$HOME/Desktop"
MONO_IOMAP=all exec mono "$exe"
