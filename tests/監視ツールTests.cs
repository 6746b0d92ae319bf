using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using 電子文書回覧監視ツール;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// 共通パラメータはプログラムのフォルダのキャッシュを通して一時フォルダ（ネットワークの代わり）から読む。
/// </summary>
public class 監視ツールTests
{
    static readonly string exeDir = AppDomain.CurrentDomain.BaseDirectory;
    static readonly string cache = Path.Combine(exeDir, "CachedCommonParameter.xml");
    static readonly string settings = Path.Combine(exeDir, "試験太郎_設定.xml");
    readonly string network = Path.Combine(Path.GetTempPath(), "監視ツール試験_" + Guid.NewGuid().ToString("N"));
    readonly string 回覧;

    public 監視ツールTests()
    {
        回覧 = Path.Combine(network, "回覧");
        Directory.CreateDirectory(回覧);
        DataSet ds = new DataSet();
        ds.Tables.Add("構成").Columns.Add("共通パラメータフォルダ");
        ds.Tables["構成"].Rows.Add(network);
        DataTable users = ds.Tables.Add("利用者");
        users.Columns.Add("氏名");
        users.Columns.Add("回覧フォルダ");
        users.Rows.Add("試験太郎", 回覧);
        users.Rows.Add("試験花子", Path.Combine(network, "花子"));
        ds.WriteXml(Path.Combine(network, "commonparameter.xml"));
        ds.Tables["構成"].WriteXml(cache);
        File.Delete(settings);
        Form2.user = null;
    }

    // 表示されたメッセージボックスを button で閉じ、閉じた数を返す
    static int 応答(string button, Action action)
    {
        int count = 0;
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        timer.Interval = 100;
        timer.Tick += delegate
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f.GetType().Name != "MessageBoxForm") continue;
                foreach (Control c in f.Controls)
                {
                    if (c is Button && c.Text == button)
                    {
                        count++;
                        ((Button)c).PerformClick();
                        return;
                    }
                }
            }
        };
        timer.Start();
        action();
        timer.Dispose();
        return count;
    }

    static bool 待つ(Func<bool> condition)
    {
        Stopwatch sw = Stopwatch.StartNew();
        while (!condition() && sw.ElapsedMilliseconds < 5000)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
        return condition();
    }

    static Form2 ログイン(string name)
    {
        Form2 login = new Form2();
        login.Show();
        login.txt氏名.Text = name;
        login.btnログイン.PerformClick();
        return login;
    }

    static Form1 監視画面()
    {
        ログイン("試験太郎");
        Form1 form1 = new Form1();
        form1.Show();
        return form1;
    }

    [Fact]
    public void ログインは登録された氏名だけを通す()
    {
        Form2 login = null;
        Assert.Equal(1, 応答("OK", () => login = ログイン("")));
        Assert.Equal(1, 応答("OK", () => { login.txt氏名.Text = "未登録"; login.btnログイン.PerformClick(); }));
        Assert.Null(Form2.user);
        Assert.True(login.Visible);

        login.txt氏名.Text = "試験花子";
        login.btnログイン.PerformClick();
        Assert.Equal(Path.Combine(network, "花子"), Form2.user["回覧フォルダ"]);
        Assert.True(login.IsDisposed);
    }

    [Fact]
    public void 共通パラメータはネットワークから読みキャッシュを更新し無ければキャッシュから読む()
    {
        DataSet ds = CommonParameter.read();
        Assert.Equal("共通パラメータ入手先：指定された場所", CommonParameter.message);
        Assert.Equal(network, CommonParameter.folder);
        Assert.Equal(2, ds.Tables["利用者"].Rows.Count);
        DataSet cached = new DataSet();
        cached.ReadXml(cache);
        Assert.Equal(2, cached.Tables["利用者"].Rows.Count);

        // キャッシュに書けなくてもネットワークの内容を使う
        using (new FileStream(cache, FileMode.Open, FileAccess.Read, FileShare.Read))
        {
            ds = CommonParameter.read();
        }
        Assert.Equal(network, CommonParameter.folder);
        Assert.Equal(2, ds.Tables["利用者"].Rows.Count);
        // Mono は開けなかったファイルも空にするので戻す
        cached.WriteXml(cache);

        File.Delete(Path.Combine(network, "commonparameter.xml"));
        ds = CommonParameter.read();
        Assert.Equal("共通パラメータ入手先：ローカルキャッシュ", CommonParameter.message);
        Assert.Equal(exeDir, CommonParameter.folder);
        Assert.Equal("試験花子", ds.Tables["利用者"].Rows[1]["氏名"]);
    }

    [Fact]
    public void 回覧フォルダの文書を一覧し到着と削除と名前変更を反映する()
    {
        File.WriteAllText(Path.Combine(回覧, "前からある.txt"), "");
        Form1 form1 = 監視画面();
        Assert.True(form1.lst回覧.Items.Contains("前からある.txt"));

        File.WriteAllText(Path.Combine(network, "議事録.txt"), "");
        File.Copy(Path.Combine(network, "議事録.txt"), Path.Combine(回覧, "議事録.txt"));
        Assert.True(待つ(() => form1.lst回覧.Items.Contains("議事録.txt")));
        File.Move(Path.Combine(回覧, "議事録.txt"), Path.Combine(回覧, "議事録2.txt"));
        Assert.True(待つ(() => form1.lst回覧.Items.Contains("議事録2.txt") && !form1.lst回覧.Items.Contains("議事録.txt")));
        File.Delete(Path.Combine(回覧, "議事録2.txt"));
        Assert.True(待つ(() => !form1.lst回覧.Items.Contains("議事録2.txt")));
        form1.Close();
    }

    [Fact]
    public void 閉じたときのビープ音の設定が次の起動で戻る()
    {
        File.WriteAllText(settings, "<NewDataSet><beepSounds><Column1>100</Column1><Column2>200</Column2><Column3>300</Column3>"
            + "<Column4>10</Column4><Column5>20</Column5><Column6>30</Column6></beepSounds></NewDataSet>");
        Form1 form1 = 監視画面();
        // 書き込まれるのは閉じたときの値
        File.Delete(settings);
        form1.Close();

        form1 = 監視画面();
        Assert.Equal(new object[] { "100", "200", "300", "10", "20", "30" }, soundcontrol.getSaveTable().Rows[0].ItemArray);
        form1.Close();
    }

    [Fact]
    public void 範囲外の保存値ではsoundcontrolが例外を投げる()
    {
        Form1 form1 = 監視画面();
        File.WriteAllText(settings, "<NewDataSet><beepSounds><Column1>5</Column1><Column2>40</Column2><Column3>43</Column3>"
            + "<Column4>1</Column4><Column5>1</Column5><Column6>1</Column6></beepSounds></NewDataSet>");
        Assert.ThrowsAny<ArgumentException>(() => new soundcontrol(form1.folder));
    }

    [Fact]
    public void 共通パラメータは確認のうえ読んだ場所へ保存する()
    {
        Form1 form1 = 監視画面();
        string networkFile = Path.Combine(network, "commonparameter.xml");
        ((DataSet)form1.dataGrid1.DataSource).Tables["利用者"].Rows.Add("試験次郎", "");
        Assert.Equal(1, 応答("Cancel", () => form1.btn保存.PerformClick()));
        Assert.DoesNotContain("試験次郎", File.ReadAllText(networkFile));
        Assert.Equal(2, 応答("OK", () => form1.btn保存.PerformClick()));
        Assert.Contains("試験次郎", File.ReadAllText(networkFile));

        form1.btnキャッシュ読込.PerformClick();
        ((DataSet)form1.dataGrid1.DataSource).Tables["利用者"].Rows.Add("試験三郎", "");
        Assert.Equal(2, 応答("OK", () => form1.btn保存.PerformClick()));
        Assert.Contains("試験三郎", File.ReadAllText(cache));
        Assert.DoesNotContain("試験三郎", File.ReadAllText(networkFile));
        form1.Close();
    }
}
