<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" indent="yes" />
  <xsl:template match="/Report">
    <html>
      <head><title>${Site_Installer.Properties.Report:DebugLog}</title></head>
      <body>
        <h1>${Site_Installer.Properties.Report:DebugLog}</h1>
        <p>${Site_Installer.Properties.Report:ReportPrefix} <xsl:value-of select="site/row/name" /></p>
        <table border="1">
          <tr><th>${Site_Installer.Properties.Report:Panel}</th><th>${Site_Installer.Properties.Report:PanelName}</th><th>Time</th><th>Message</th></tr>
          <xsl:for-each select="log/entry">
            <tr><td><xsl:value-of select="paneladdress" /></td><td><xsl:value-of select="panelname" /></td><td><xsl:value-of select="stamp" /></td><td><xsl:value-of select="message" /></td></tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
